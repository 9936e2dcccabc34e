using ORM.Engine;

namespace Order.Common
{
    public partial class ReductionStatus
    {
        /// <summary>Идентификатор статуса завершённой процедуры в справочнике статусов</summary>
        public const int S_COMPLETE_ID = 4;

        /// <summary>Процедура завершена</summary>
        public static ReductionStatus S_COMPLETE { get { return BaseObject.GetPregeneratedObject<ReductionStatus>(S_COMPLETE_ID); } }
    }
}
