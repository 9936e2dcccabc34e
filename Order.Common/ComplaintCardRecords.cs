using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Запись истории жалобы: a child of Complaint.History; its paths as the complaint's path set loads them.
    /// </summary>
    [Serializable]
    public class ComplaintHistory : BaseObject
    {
        /// <summary>Жалоба.</summary>
        public Complaint Complaint { get; set; }

        /// <summary>Дата события.</summary>
        public DateTime EventDate { get; set; }

        /// <summary>Событие.</summary>
        public string Comment { get; set; }

        /// <summary>Состояние жалобы при событии.</summary>
        public ComplaintState State { get; set; }

        /// <summary>Пользователь.</summary>
        public User User { get; set; }

        public static PropertyPath AtComplaintHistoryID { get { return new PropertyPath("ID", typeof(int)); } }
        public static PropertyPath AtComplaintHistoryEventDate { get { return new PropertyPath("EventDate", typeof(DateTime)); } }
        public static PropertyPath AtComplaintHistoryComment { get { return new PropertyPath("Comment", typeof(string)); } }
        public static PropertyPath AtComplaintHistoryState { get { return new PropertyPath("State", typeof(ComplaintState)); } }
        public static PropertyPath AtComplaintHistoryUser { get { return new PropertyPath("User", typeof(User)); } }
    }

    /// <summary>
    /// Файл обоснования жалобы: a child of Complaint.SubstantiateFiles.
    /// </summary>
    [Serializable]
    public class SubstantiateFile : BaseObject
    {
        public static PropertyPath AtSubstantiateFileID { get { return new PropertyPath("ID", typeof(int)); } }
        public static PropertyPath AtSubstantiateFileFileData { get { return new PropertyPath("FileData", typeof(byte[])); } }
        public static PropertyPath AtSubstantiateFileName { get { return new PropertyPath("Name", typeof(string)); } }
    }

    /// <summary>
    /// Файл, подтверждающий полномочия заявителя: a child of Complaint.CredentialFiles.
    /// </summary>
    [Serializable]
    public class CredentialFile : BaseObject
    {
        public static PropertyPath AtCredentialFileID { get { return new PropertyPath("ID", typeof(int)); } }
        public static PropertyPath AtCredentialFileFileData { get { return new PropertyPath("FileData", typeof(byte[])); } }
        public static PropertyPath AtCredentialFileName { get { return new PropertyPath("Name", typeof(string)); } }
    }

    /// <summary>
    /// Запись о сроке устранения нарушения, which a ComplaintExpiration refers to.
    /// </summary>
    [Serializable]
    public class ComplaintExpirationRecord : BaseObject
    {
        public static PropertyPath AtComplaintExpirationRecordExpirationType { get { return new PropertyPath("ExpirationType", typeof(ExpirationType)); } }
        public static PropertyPath AtComplaintExpirationRecordName { get { return new PropertyPath("Name", typeof(string)); } }
    }

    /// <summary>
    /// Замена формулировки нарушения: the violation a ComplaintViolation refers to, with its action name.
    /// </summary>
    [Serializable]
    public class ViolationsReplacements : BaseObject
    {
        public static PropertyPath AtViolationsReplacementsNameAction { get { return new PropertyPath("NameAction", typeof(string)); } }
    }
}
