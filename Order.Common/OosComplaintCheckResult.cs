using System;

using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Результат проверки (по жалобе)
    /// </summary>
    [Serializable]
    public class OosComplaintCheckResult : BaseObject
    {
        /// <summary>
        /// Hides the base list with the full set of paths for a check result. Every property
        /// declared below appears here once. A new collection is returned on each access.
        /// </summary>
        public static new PathsCollection AllBaseAttributes
        {
            get
            {
                #region неиспользуемый инициализатор
                PathsCollection paths = new PathsCollection();

                paths.Add("ID");
                paths.Add("Number");
                // Number and Version are stored separately, so several versions can share one
                // number. Nothing here enforces that pairing.
                paths.Add("Version");
                paths.Add("CreateDate");
                paths.Add("PublishDate");
                paths.Add("OwnerOrgRef");
                paths.Add("Complaint");
                paths.Add("PlannedCheckNumber");
                // IsUnplannedCheck is a plain bool, so it always has a value. The UnplannedCheck
                // reference and PlannedCheckNumber are not tied to it by any rule in this class.
                paths.Add("IsUnplannedCheck");
                paths.Add("Comment");
                // StartDate and EndDate are non-nullable, so an unset value is DateTime.MinValue
                // rather than null.
                paths.Add("StartDate");
                paths.Add("EndDate");
                paths.Add("Result");
                // InspectionType is listed earlier than its property declaration. Any order is
                // accepted because every path is simply added.
                paths.Add("InspectionType");
                // The three child lists, UnplannedCheckResultFiles, CheckSubjects and
                // InvolvedReductions, are get-only properties. They are filled only through these
                // paths.
                paths.Add("UnplannedCheckResultFiles");
                // Act, Decision, Prescription and Conclusion all share the decree type, so they
                // are told apart by property, not by type.
                paths.Add("Act");
                paths.Add("Decision");
                paths.Add("Prescription");
                paths.Add("UnplannedCheck");
                paths.Add("CheckSubjects");
                paths.Add("Conclusion");
                paths.Add("ObjectOtherInfo");
                paths.Add("InvolvedReductions");
                #endregion неиспользуемый инициализатор

                return paths;
            }
        }

        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// РНП
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Номер версии
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// Дата создания на ПЭП
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Дата публикации (в ЕИС)
        /// </summary>
        public DateTime PublishDate { get; set; }

        /// <summary>
        /// Орган контроля
        /// </summary>
        public OosOrganizationReference OwnerOrgRef { get; set; }

        /// <summary>
        /// Жалоба
        /// </summary>
        public OosComplaint Complaint { get; set; }

        /// <summary>
        /// Номер плановой проверки
        /// </summary>
        public string PlannedCheckNumber { get; set; }

        /// <summary>
        /// Внеплановая проверка
        /// </summary>
        public bool IsUnplannedCheck { get; set; }

        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Дата определения результата
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Дата завершения (проверки)
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Результат проверки
        /// </summary>
        public OosComplaintCheckResultType Result { get; set; }

        /// <summary>
        /// Файлы связанные с внеплановой проверкой (например, письмо о продлении сроков проверки)
        /// </summary>
        public ChildList UnplannedCheckResultFiles { get; }

        /// <summary>
        /// Акт проверки
        /// </summary>
        public OosComplaintCheckResultDecree Act { get; set; }

        /// <summary>
        /// Решение
        /// </summary>
        public OosComplaintCheckResultDecree Decision { get; set; }

        /// <summary>
        /// Предписание
        /// </summary>
        public OosComplaintCheckResultDecree Prescription { get; set; }

        /// <summary>
        /// Основание проводимой внеплановой проверки
        /// </summary>
        public OosUnplannedCheck UnplannedCheck { get; set; }

        /// <summary>
        /// Темы проверки
        /// </summary>
        public ChildList CheckSubjects { get; }

        /// <summary>
        /// Вид проверки
        /// </summary>
        public OosInspectionType InspectionType { get; set; }

        /// <summary>
        /// Заключение контрольного органа
        /// </summary>
        public OosComplaintCheckResultDecree Conclusion { get; set; }

        /// <summary>
        /// Информация об объекте контроля - иное
        /// </summary>
        public string ObjectOtherInfo { get; set; }

        /// <summary>
        /// Документы, связанные с торгами
        /// </summary>
        public ChildList InvolvedReductions { get; }
    }
}
