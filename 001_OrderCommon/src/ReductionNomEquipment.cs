using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>A row of a procedure's nomenclature: equipment or a service, with its quantity and unit.</summary>
    [Serializable]
    public class ReductionNomEquipment : BaseObject
    {
        public int ID { get; set; }

        public Reduction Reduction { get; set; }

        public NomEquipment NomEquipment { get; set; }

        public NomService Service { get; set; }

        public decimal Quantity { get; set; }

        public OkeiUnit Unit { get; set; }
    }

    /// <summary>An item of the equipment nomenclature.</summary>
    [Serializable]
    public class NomEquipment : BaseObject
    {
        public int ID { get; set; }

        public string BaseCode { get; set; }

        public string Name { get; set; }

        public string RegionCode { get; set; }
    }

    /// <summary>A service of the nomenclature.</summary>
    [Serializable]
    public class NomService : BaseObject
    {
        public int ID { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string RegionCode { get; set; }
    }

    /// <summary>A unit of measure (ОКЕИ).</summary>
    [Serializable]
    public class OkeiUnit : BaseObject
    {
        public int ID { get; set; }

        public string CodeOkei { get; set; }

        public string Name { get; set; }
    }

    /// <summary>A lot object list of a procedure (ZZZious) and its objects.</summary>
    [Serializable]
    public class ZZZious : BaseObject
    {
        public int ID { get; set; }

        public Reduction Reduction { get; set; }

        /// <summary>The stored objects of this list.</summary>
        public List<ZZZiousObjects> ZZZiousObjects
        {
            get { return ObjectStore.All(typeof(ZZZiousObjects)).OfType<ZZZiousObjects>().Where(o => o.ZZZious == this).ToList(); }
        }
    }

    /// <summary>An object of a ZZZious list: a nomenclature item or a service, with its quantity and unit.</summary>
    [Serializable]
    public class ZZZiousObjects : BaseObject
    {
        public int ID { get; set; }

        public ZZZious ZZZious { get; set; }

        public Nomenclature Nomenclature { get; set; }

        public NomService Service { get; set; }

        public decimal Quantity { get; set; }

        public OkeiUnit Unit { get; set; }
    }

    /// <summary>An item of the goods nomenclature.</summary>
    [Serializable]
    public class Nomenclature : BaseObject
    {
        public int ID { get; set; }

        public string BaseCode { get; set; }

        public string Name { get; set; }
    }
}
