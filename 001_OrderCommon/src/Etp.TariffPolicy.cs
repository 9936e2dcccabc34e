namespace Order.Common
{
    public partial class Etp
    {
        /// <summary>The tariff policy the platform charges its participants by.</summary>
        public TariffPolicy TariffPolicy
        {
            get { return Get<TariffPolicy>("TariffPolicy"); }
            set { Set("TariffPolicy", value); }
        }
    }
}
