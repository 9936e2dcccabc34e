namespace Order.Common
{
    // The predefined virus check states are read from the stored VirusState rows.
    public partial class VirusState
    {
        private static readonly EntityInitializer<VirusState> Initializer = new EntityInitializer<VirusState>();
    }
}
