using System;

using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Отмена решения по результату проверки
    /// </summary>
    [Serializable]
    public class OosComplaintCheckResultCancel : BaseObject
    {
        /// <summary>
        /// Hides the base list with this entity's paths. It is a fresh instance per call.
        /// </summary>
        public static new PathsCollection AllBaseAttributes
        {
            get
            {
                #region неиспользуемый инициализатор
                PathsCollection paths = new PathsCollection();

                paths.Add("ID");
                paths.Add("ComplaintCheckResult");
                paths.Add("CreateDate");
                // PublishDate is nullable here, unlike on the check result, so a cancellation can
                // exist before it is published.
                paths.Add("PublishDate");
                paths.Add("Owner");
                // CancelType points to a reference entity whose key is a byte.
                paths.Add("CancelType");
                paths.Add("Info");
                paths.Add("DocumentName");
                // DocumentDate is nullable and DocumentName is a string, so both document fields
                // may be absent.
                paths.Add("DocumentDate");
                // DocumentFiles is get-only and is filled only through this path.
                paths.Add("DocumentFiles");
                paths.Add("PrintForm");
                #endregion неиспользуемый инициализатор
                
                return paths;
            }
        }

        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Результат проверки
        /// </summary>
        public OosComplaintCheckResult ComplaintCheckResult { get; set; }

        /// <summary>
        /// Дата создания на ПЭП
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Дата публикации (в ЕИС)
        /// </summary>
        public DateTime? PublishDate { get; set; }

        /// <summary>
        /// Орган контроля
        /// </summary>
        public OosOrganizationReference Owner { get; set; }

        /// <summary>
        /// Вид отмены Акта, Решения, Предписания
        /// </summary>
        public OosComplaintCheckResultCancelType CancelType { get; set; }

        /// <summary>
        /// Информация об отмене
        /// </summary>
        public string Info { get; set; }

        /// <summary>
        /// ПД об отмене - Наименование документа
        /// </summary>
        public string DocumentName { get; set; }

        /// <summary>
        /// ПД об отмене - Дата документа
        /// </summary>
        public DateTime? DocumentDate { get; set; }

        /// <summary>
        /// ПД об отмене - Документы/файлы
        /// </summary>
        public ChildList DocumentFiles { get; }

        /// <summary>
        /// Печатная форма
        /// </summary>
        public OosComplaintFile PrintForm { get; set; }
    }
}
