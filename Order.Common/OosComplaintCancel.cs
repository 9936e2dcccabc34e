using System;

using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Отмена жалобы
    /// </summary>
    [Serializable]
    public class OosComplaintCancel : BaseObject
    {
        /// <summary>
        /// Hides the inherited list with one naming every attribute of this entity, including the
        /// CancelFiles child list. A fresh collection is built on each read, so callers may change
        /// it without affecting other callers.
        /// </summary>
        public static new PathsCollection AllBaseAttributes
        {
            get
            {
                #region неиспользуемый инициализатор
                PathsCollection paths = new PathsCollection();

                paths.Add("ID");
                // Complaint is a reference path, so loading through these paths brings in the
                // related complaint object as well.
                paths.Add("Complaint");
                paths.Add("Date");
                paths.Add("RegistrationOrgRef");
                paths.Add("PrintForm");
                paths.Add("Subject");
                paths.Add("IsGroupItem");
                // CancelFiles is get-only, so this path is how it gets filled when the entity is
                // loaded.
                paths.Add("CancelFiles");
                #endregion неиспользуемый инициализатор

                return paths;
            }
        }

        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Жалоба, к которой относится отмена
        /// </summary>
        public OosComplaint Complaint { get; set; }

        /// <summary>
        /// Отмена жалобы на этапе рассмотрения (или приема)
        /// </summary>
        public bool IsGroupItem { get; set; }

        /// <summary>
        /// Дата добавления в систему
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Контрольный орган, внесший данные
        /// </summary>
        public OosOrganizationReference RegistrationOrgRef { get; set; }

        /// <summary>
        /// Печатная форма заявления об отмене жалобы
        /// </summary>
        public OosComplaintFile PrintForm { get; set; }

        /// <summary>
        /// Документы (файлы) заявления об отмене жалобы
        /// </summary>
        public ChildList CancelFiles { get; }

        /// <summary>
        /// Subject is the only property here with no summary. Its meaning cannot be taken from this
        /// class.
        /// </summary>
        public string Subject { get; set; }
    }
}
