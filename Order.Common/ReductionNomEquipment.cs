using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>Строка номенклатуры оборудования процедуры: позиция справочника (или услуга), количество и единица.</summary>
    [Serializable]
    public class ReductionNomEquipment : BaseObject
    {
        public int ID { get; set; }

        public Reduction Reduction { get; set; }

        /// <summary>Позиция номенклатуры оборудования.</summary>
        public NomEquipment NomEquipment { get; set; }

        /// <summary>Услуга (когда позиция номенклатуры не задана).</summary>
        public NomenclatureService Service { get; set; }

        public decimal Quantity { get; set; }

        public OkeiUnit Unit { get; set; }
    }

    /// <summary>Позиция справочника номенклатуры: базовый код, наименование, код региона.</summary>
    [Serializable]
    public class NomEquipment : BaseObject
    {
        public int ID { get; set; }

        public string BaseCode { get; set; }

        public string Name { get; set; }

        public string RegionCode { get; set; }
    }

    /// <summary>Услуга справочника номенклатуры: код, наименование, код региона.</summary>
    [Serializable]
    public class NomenclatureService : BaseObject
    {
        public int ID { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string RegionCode { get; set; }
    }

    /// <summary>Единица измерения по ОКЕИ.</summary>
    [Serializable]
    public class OkeiUnit : BaseObject
    {
        public int ID { get; set; }

        public string CodeOkei { get; set; }

        public string Name { get; set; }
    }

    /// <summary>Перечень объектов закупки процедуры.</summary>
    [Serializable]
    public class ZZZious : BaseObject
    {
        public int ID { get; set; }

        public Reduction Reduction { get; set; }

        /// <summary>Объекты перечня (записи, ссылающиеся на него через ZZZious), по ID.</summary>
        public List<ZZZiousObjects> ZZZiousObjects
        {
            get
            {
                return SearchByAttributes<ZZZiousObjects>(new Hashtable { { "ZZZious", this } })
                    .ToList();
            }
        }
    }

    /// <summary>Объект перечня закупки: позиция номенклатуры (или услуга), количество и единица.</summary>
    [Serializable]
    public class ZZZiousObjects : BaseObject
    {
        public int ID { get; set; }

        public ZZZious ZZZious { get; set; }

        public NomEquipment Nomenclature { get; set; }

        public NomenclatureService Service { get; set; }

        public decimal Quantity { get; set; }

        public OkeiUnit Unit { get; set; }
    }
}
