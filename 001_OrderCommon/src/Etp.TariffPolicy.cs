namespace Order.Common
{
    public partial class Etp
    {
        /// <summary>The tariff policy the platform charges its participants by: its policy in force now.</summary>
        public TariffPolicy TariffPolicy
        {
            get { return TariffPolicy.GetCurrentTariffPolicy(this); }
        }
    }
}
