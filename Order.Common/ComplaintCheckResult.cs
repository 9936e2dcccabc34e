using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Результаты проверок комиссией ООС по процедуре.
    /// </summary>
    public static class ComplaintCheckResult
    {
        /// <summary>Имена колонок таблицы результатов проверок</summary>
        public static class SQLFields
        {
            public const string Type = "Type";
        }

        /// <summary>
        /// Последний (по дате публикации) результат проверки, затрагивающий процедуру; null если их нет.
        /// </summary>
        public static BaseObject GetLastCheckResultOosByReductionId(int reductionId, PathsCollection returnAttributes)
        {
            return BaseObject.SearchByAttributes<OosComplaintCheckResult>()
                .Where(r => r.InvolvedReductions != null && r.InvolvedReductions.OfType<OosComplaintCheckResultInvolvedReduction>()
                    .Any(i => i.Reduction != null && i.Reduction.ObjectID == reductionId))
                .OrderByDescending(r => r.PublishDate)
                .FirstOrDefault();
        }
    }
}
