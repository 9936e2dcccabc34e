namespace Order.Common
{
    // The file keeps its virus check state as the state's number (AntivirusStatus).
    public partial class VirusState
    {
        public static explicit operator int(VirusState state)
        {
            return state.ID;
        }
    }
}
