using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// A product or service of a procedure as the procedure listing shows it: its code, name, category
    /// ("ТРУ" or "Услуга"), quantity and unit.
    /// </summary>
    [Serializable]
    public class Production : BaseObject
    {
        public int ID { get; set; }

        public Procedure Procedure { get; set; }

        /// <summary>Code of the product (its base code) or of the service.</summary>
        public string ProductionProper { get; set; }

        public string Name { get; set; }

        public string Category { get; set; }

        public string Quantity { get; set; }

        /// <summary>Unit code by the ОКЕИ classifier.</summary>
        public string QuantityUnitOkei { get; set; }

        /// <summary>Unit name.</summary>
        public string QuantityUnitLuk { get; set; }
    }
}
