/*
 * Exposes one record of the ORM engine as typed properties, each reading or writing a named field
 * through the BaseObject getters and SetProperty. The key usually matches the property name. The
 * parent Reduction link is resolved in one of two ways, depending on FullLoad. The two collections
 * are exposed as child lists fetched by name.
 */
using System;
using System.Data.SqlClient;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Описание позиции заявки на участие в закупке на ЭТП
    /// </summary>
    /// <description>Свойства позиции заявки</description>
    [Serializable]
    public class ReductionGood : BaseObject
    {
        /// <summary>
        /// Идентификатор записи
        /// </summary>
        public int ID
        {
            get
            {
                // The field key is PROP_ID rather than ID, and the setter writes that same key.
                return GetIntProperty("PROP_ID");
            }
            set
            {
                SetProperty("PROP_ID", value);
            }
        }

        /// <summary>
        /// Ссылка на Лот на ЭТП
        /// </summary>
        public Order.Common.Reduction Reduction
        {
            get
            {
                // With FullLoad set, the parent comes from the many-to-one value stored under the
                // key Reduction.
                if (FullLoad)
                    return (Order.Common.Reduction)GetManyToOneValue("Reduction", typeof(OwningEngine));
                // Otherwise the integer under that same key is taken as the parent's ID and
                // resolved through OwningEngine.GetObject.
                int OwnerID = GetIntProperty("Reduction");
                return OwningEngine.GetObject<Order.Common.Reduction>(OwnerID);
            }
            set
            {
                // Stores the reference under the Reduction key that both getter branches read.
                SetManyToOneValue("Reduction", value);
            }
        }

        /// <summary>
        /// Наименование позиции
        /// </summary>
        public string Name
        {
            get
            {
                return GetStringProperty("Name");
            }
            set
            {
                SetProperty("Name", value);
            }
        }

        /// <summary>
        /// Признак указания товарных знаков
        /// </summary>
        public bool ShowTrademarks
        {
            get
            {
                return GetBoolProperty("ShowTrademarks");
            }
            set
            {
                SetProperty("ShowTrademarks", value);
            }
        }

        /// <summary>
        /// Товарный знак
        /// </summary>
        public string Trademarks
        {
            get
            {
                return GetStringProperty("Trademarks");
            }
            set
            {
                SetProperty("Trademarks", value);
            }
        }

        /// <summary>
        /// Пресвет значений эквивалентности
        /// </summary>
        public bool SetEquivalenceParameters
        {
            get
            {
                return GetBoolProperty("SetEquivalenceParameters");
            }
            set
            {
                SetProperty("SetEquivalenceParameters", value);
            }
        }

        /// <summary>
        /// Коллекция параметров эквивалентности
        /// </summary>
        public ChildList GoodsRequirements
        {
            get
            {
                // With no setter, this collection cannot be replaced through the property; only
                // the returned ChildList is available.
                return GetChildList("GoodsRequirements");
            }
        }

        /// <summary>
        /// Целевые значения настроек эквивалентности
        /// </summary>                
        public ChildList GoodsEquivalenceParameters
        {
            get
            {
                // Fetched under its own key, separate from the GoodsRequirements list above.
                return GetChildList("GoodsEquivalenceParameters");
            }
        }

    }

}
