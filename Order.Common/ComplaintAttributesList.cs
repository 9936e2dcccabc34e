/*
 * Gives the attribute paths of a complaint card, each as a name paired with its value type. A
 * caller uses these paths to read, write or load that attribute. References to other objects are
 * typed as Complaint, User, Customer, Participant, LotParticipant, Reduction or ComplaintAction.
 * Lists of child records are typed as ChildList. Scalars keep their own CLR type. The workflow
 * transitions set several of these attributes, such as State, LastChangeDate, SendDate,
 * SupervisoryAuthority and the action links, before they save the card.
 */
using System;

using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Attributes of a complaint card, as Complaint's properties read and write them and its path sets load them.
    /// Each access gives a new path, so a caller that puts paths under one does not change the others.
    /// </summary>
    public static class ComplaintAttributesList
    {
        /// <summary>
        /// The string in each path is the attribute name it addresses, so renaming it points the
        /// path at a different stored attribute even though the property name stays the same.
        /// </summary>
        public static PropertyPath IDComplaint { get { return new PropertyPath("ID", typeof(int)); } }
        public static PropertyPath CardType { get { return new PropertyPath("CardType", typeof(ComplaintCardType)); } }
        /// <summary>
        /// Typed as Complaint, so this is a link from one card to another: a Приказ card created
        /// from a check notification gets that notification here.
        /// </summary>
        public static PropertyPath Parent { get { return new PropertyPath("Parent", typeof(Complaint)); } }
        /// <summary>
        /// This and the next two paths hold the child cards that
        /// Уведомление_о_проведении_проверки.Создать_карточки creates, one per flag that is set.
        /// </summary>
        public static PropertyPath ComplaintForOperator { get { return new PropertyPath("ComplaintForOperator", typeof(Complaint)); } }
        public static PropertyPath ComplaintForCustomer { get { return new PropertyPath("ComplaintForCustomer", typeof(Complaint)); } }
        public static PropertyPath ComplaintForCommission { get { return new PropertyPath("ComplaintForCommission", typeof(Complaint)); } }
        public static PropertyPath Number { get { return new PropertyPath("Number", typeof(string)); } }
        public static PropertyPath RegistryNumber { get { return new PropertyPath("RegistryNumber", typeof(string)); } }
        public static PropertyPath ComplainantName { get { return new PropertyPath("ComplainantName", typeof(string)); } }
        /// <summary>
        /// OwnerUser and SupervisoryAuthority are both typed User, so an authority is stored as a
        /// user object rather than as its name.
        /// </summary>
        public static PropertyPath OwnerUser { get { return new PropertyPath("OwnerUser", typeof(User)); } }
        public static PropertyPath Customer { get { return new PropertyPath("Customer", typeof(Customer)); } }
        public static PropertyPath Participant { get { return new PropertyPath("Participant", typeof(Participant)); } }
        public static PropertyPath LotParticipant { get { return new PropertyPath("LotParticipant", typeof(LotParticipant)); } }
        /// <summary>
        /// The auction the card belongs to; a child card copies its parent's value here when it is
        /// created.
        /// </summary>
        public static PropertyPath Reduction { get { return new PropertyPath("Reduction", typeof(Reduction)); } }
        public static PropertyPath ReductionLink { get { return new PropertyPath("ReductionLink", typeof(string)); } }
        public static PropertyPath URFullAddress { get { return new PropertyPath("URFullAddress", typeof(string)); } }
        public static PropertyPath RealFullAddress { get { return new PropertyPath("RealFullAddress", typeof(string)); } }
        public static PropertyPath Phone { get { return new PropertyPath("Phone", typeof(string)); } }
        public static PropertyPath EMail { get { return new PropertyPath("EMail", typeof(string)); } }
        public static PropertyPath ContactPerson { get { return new PropertyPath("ContactPerson", typeof(string)); } }
        /// <summary>
        /// Each card gets CreateDate when it is created as a child card; LastChangeDate is set
        /// again by every workflow transition.
        /// </summary>
        public static PropertyPath CreateDate { get { return new PropertyPath("CreateDate", typeof(DateTime)); } }
        public static PropertyPath LastChangeDate { get { return new PropertyPath("LastChangeDate", typeof(DateTime)); } }
        /// <summary>
        /// Set by the send-for-review transition, just before the card changes state.
        /// </summary>
        public static PropertyPath SendDate { get { return new PropertyPath("SendDate", typeof(DateTime)); } }
        public static PropertyPath ViolationType { get { return new PropertyPath("ViolationType", typeof(ViolationType)); } }
        public static PropertyPath ViolationsString { get { return new PropertyPath("ViolationsString", typeof(string)); } }
        public static PropertyPath SignsOfComment { get { return new PropertyPath("SignsOfComment", typeof(string)); } }
        public static PropertyPath Arguments { get { return new PropertyPath("Arguments", typeof(string)); } }
        public static PropertyPath SubjectOfComplaintsName { get { return new PropertyPath("SubjectOfComplaintsName", typeof(string)); } }
        public static PropertyPath SubjectOfComplaintsType { get { return new PropertyPath("SubjectOfComplaintsType", typeof(string)); } }
        /// <summary>
        /// The only int-typed subject field; the other subject attributes are strings.
        /// </summary>
        public static PropertyPath SubjectOfComplaintsID { get { return new PropertyPath("SubjectOfComplaintsID", typeof(int)); } }
        public static PropertyPath SubjectOfComplaintsAddress { get { return new PropertyPath("SubjectOfComplaintsAddress", typeof(string)); } }
        public static PropertyPath SubjectOfComplaintsPhone { get { return new PropertyPath("SubjectOfComplaintsPhone", typeof(string)); } }
        public static PropertyPath SubjectOfComplaintsEmail { get { return new PropertyPath("SubjectOfComplaintsEmail", typeof(string)); } }
        /// <summary>
        /// Set by the transfer to another supervisory authority. The last complaint of a procedure
        /// counts as transferred when this is not null, which is what
        /// CanDenyAgreementBySupervisoryAuthority checks.
        /// </summary>
        public static PropertyPath SupervisoryAuthority { get { return new PropertyPath("SupervisoryAuthority", typeof(User)); } }
        public static PropertyPath SupervisoryAuthorityName { get { return new PropertyPath("SupervisoryAuthorityName", typeof(string)); } }
        public static PropertyPath State { get { return new PropertyPath("State", typeof(ComplaintState)); } }
        /// <summary>
        /// This path and CredentialFiles, History, Notifications, ComplaintExpirations and
        /// ComplaintViolations are ChildList-typed. They hold the child records, such as
        /// SubstantiateFile, CredentialFile and ComplaintHistory, rather than a single value.
        /// </summary>
        public static PropertyPath SubstantiateFiles { get { return new PropertyPath("SubstantiateFiles", typeof(ChildList)); } }
        public static PropertyPath CredentialFiles { get { return new PropertyPath("CredentialFiles", typeof(ChildList)); } }
        public static PropertyPath Signature { get { return new PropertyPath("Signature", typeof(byte[])); } }
        public static PropertyPath History { get { return new PropertyPath("History", typeof(ChildList)); } }
        public static PropertyPath RequiredWithdrawComplaint { get { return new PropertyPath("RequiredWithdrawComplaint", typeof(bool)); } }
        /// <summary>
        /// Typed DateTime? unlike the other dates, so an unset date of complaint is stored as null
        /// rather than as a date value.
        /// </summary>
        public static PropertyPath DateOfComplaint { get { return new PropertyPath("DateOfComplaint", typeof(DateTime?)); } }
        public static PropertyPath PlaceOfComplaint { get { return new PropertyPath("PlaceOfComplaint", typeof(string)); } }
        /// <summary>
        /// Set by the prescription-issued transition; this and the other ComplaintAction-typed
        /// paths link the card to the action card behind a step.
        /// </summary>
        public static PropertyPath IssuingPrescriptionsAction { get { return new PropertyPath("IssuingPrescriptionsAction", typeof(ComplaintAction)); } }
        public static PropertyPath IssuingPrescriptions { get { return new PropertyPath("IssuingPrescriptions", typeof(string)); } }
        public static PropertyPath IssuingPrescriptionsRequiredEndDate { get { return new PropertyPath("IssuingPrescriptionsRequiredEndDate", typeof(DateTime)); } }
        public static PropertyPath IssuingPrescriptionsExecutionAction { get { return new PropertyPath("IssuingPrescriptionsExecutionAction", typeof(ComplaintAction)); } }
        public static PropertyPath NotificationOfVerificationAction { get { return new PropertyPath("NotificationOfVerificationAction", typeof(ComplaintAction)); } }
        public static PropertyPath ResultsOfVerificationAction { get { return new PropertyPath("ResultsOfVerificationAction", typeof(ComplaintAction)); } }
        public static PropertyPath Notifications { get { return new PropertyPath("Notifications", typeof(ChildList)); } }
        public static PropertyPath ComplaintExpirations { get { return new PropertyPath("ComplaintExpirations", typeof(ChildList)); } }
        public static PropertyPath ComplaintViolations { get { return new PropertyPath("ComplaintViolations", typeof(ChildList)); } }
    }
}
