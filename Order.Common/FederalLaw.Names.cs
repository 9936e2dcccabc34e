namespace Order.Common
{
    public partial class FederalLaw
    {
        /// <summary>44-ФЗ (то же, что ФЗ44).</summary>
        public static FederalLaw FL44 { get { return ФЗ44; } }
    }
}
