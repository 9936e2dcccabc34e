using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    public partial class ReductionLotObject
    {
        /// <summary>
        /// Номенклатура (ОКПД) процедуры, лотом которой является лот этого предмета.
        /// </summary>
        public IEnumerable<ReductionNomenclature> Nomenclatures
        {
            get
            {
                var lot = ReductionLot;
                if (lot == null)
                    return Enumerable.Empty<ReductionNomenclature>();
                return SearchByAttributes<ReductionNomenclature>(new Hashtable { { "Reduction.ReductionLot", lot } })
                    .ToList();
            }
        }
    }

    public partial class ReductionComplaint
    {
        /// <summary>Родительское действие действия по жалобе, по которому создана запись</summary>
        public ComplaintAction ComplaintActionParent { get; set; }
    }

    public partial class ReductionCustomer
    {
        /// <summary>Таблица заказчиков процедуры в SQL: соединения и колонки</summary>
        public static class Sql
        {
            public static class Joins
            {
                public const string JoinOnCustomerId = " INNER JOIN ReductionCustomer ON ReductionCustomer.Customer_ID = Customer.ID ";
            }

            public static class Fields
            {
                public const string ReductionId = "ReductionCustomer.Reduction_ID";
            }
        }
    }
}
