using System;

namespace Order.Common
{
    public partial class TariffService
    {
        /// <summary>The planned publication date of the procedure the service is charged for; it picks the tariff in force.</summary>
        public DateTime PlanedPublicationDate { get; set; }
    }
}
