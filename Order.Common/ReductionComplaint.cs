using System;
using System.Collections.Generic;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Жалоба на результат переторжки
    /// </summary>
    [Serializable]
    public partial class ReductionComplaint : BaseObject
    {
        private static PathsCollection allBaseAttributes;

        /// <summary>
        /// Набор базовых атрибутов
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get { return allBaseAttributes; }
        }

        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Переторжка
        /// </summary>
        public Reduction Reduction { get; set; }

        /// <summary>
        /// Действие по жалобе
        /// </summary>
        public ComplaintAction ComplaintAction { get; set; }

        /// <summary>
        /// Признак обработки жалобы
        /// </summary>
        public bool IsProcessed { get; set; }

        /// <summary>
        /// Получение списка всех жалоб для текущего этапа переторжки
        /// </summary>
        /// <param name="reductionId">Идентификатор переторжки</param>
        /// <param name="filters">Заранее заданные фильтры</param>
        public static List<ReductionComplaint> GetAll(int reductionId, IFilter filters = null)
        {
            // Complaints are always limited to one re-bidding; extra filters can only narrow that
            // set.
            var sql = SQL.SELECT().FROM<ReductionComplaint>().WHERE().
                    Add(TableAttribute, x => x.Reduction, Operation.EqualTo, reductionId);
            // With no filters, every complaint of the re-bidding is returned, processed or not.
            if (filters != null)
                sql.AND().Add(filters);
            return sql.Execute<ReductionComplaint>();
        }

        /// <summary>
        /// Получение списка всех необработанных жалоб для текущего этапа переторжки
        /// </summary>
        /// <param name="reductionId"></param>
        public static List<ReductionComplaint> GetAllUnprocessed(int reductionId)
        {
            // Unprocessed means IsProcessed is false; the condition is combined with the reduction
            // condition through GetAll.
            var filter = new FilterExpression().AND<ReductionComplaint>(x => x.IsProcessed, Operation.EqualTo, false);
            return GetAll(reductionId, filter);
        }

        static ReductionComplaint()
        {
        }
    }
}
