/*
 * Holds one scheduled notification that can link to any of many domain records, and runs it at
 * most once. ExecuteNow skips a notification that is already executed or past its RequiredDate.
 * Otherwise it picks a NotificationObjectProcess handler by whether Contract is set, then sets
 * IsExecuted and saves, so a repeated call does nothing. The list overload applies the same steps
 * to each element in turn. The shared state is IsExecuted and RequiredDate, checked against the
 * SessionContext timestamp.
 */
using System;
using System.Collections.Generic;

using ORM.Engine;

namespace Order.Common
{
    
    [Serializable]
    public partial class NotificationObject : BaseObject
    {

        /// <summary>
        /// Processes the notification now (a contract's by its type, any other by its message) and
        /// marks it executed; one already executed, or too late to notify, is left as it is.
        /// </summary>
        public static void ExecuteNow(NotificationObject obj)
        {
            // IsExecuted is tested first, so an executed notification returns before the date is
            // read. Either early return leaves the object unchanged and unsaved.
            if (obj.IsExecuted || !obj.IsNotTooLateToNotify())
                return;
            // A set Contract takes priority: it goes to contract processing even when message
            // links such as ActionMessage are also filled.
            if (obj.Contract != null)
                NotificationObjectProcess.ProcessContractNotificationObject(obj);
            else
                NotificationObjectProcess.ProcessMessageNotificationObject(obj);
            // The flag is set only after the handler returns. If processing throws, IsExecuted
            // stays false and nothing is saved, so a later call processes the notification again.
            obj.IsExecuted = true;
            // Saving stores the flag, so later runs skip this notification.
            obj.Save();
        }

        /// <summary>
        /// Elements run in list order. An exception from one stops the remaining ones. A null list
        /// or a null element throws NullReferenceException.
        /// </summary>
        public static void ExecuteNow(List<NotificationObject> objects)
        {
            foreach (NotificationObject obj in objects)
                ExecuteNow(obj);
        }

        /// <summary>
        /// False once the required date has passed; a notification without one is never too late.
        /// </summary>
        public bool IsNotTooLateToNotify()
        {
            // The comparison is inclusive. With RequiredDate 12:00, a timestamp of exactly 12:00
            // gives true and 12:01 gives false.
            bool result = RequiredDate == null || SessionContext.GetTimestamp() <= RequiredDate.Value;
            return result;
        }

        #region ATTRIBUTES

        public static PathsCollection AllBaseAttributes {
            // This getter returns null.
            get { return null; }
        }

        // Значения атрибутов: Параметры + связанные объекты
        public int ID {
            get;
            set;
        }

        public int? Type {
            get;
            set;
        }

        public User User {
            get;
            set;
        }

        public Customer Customer
        {
            get;
            set;
        }

        public Participant Participant
        {
            get;
            set;
        }

        public Reduction Reduction
        {
            get;
            set;
        }

        public Contract Contract
        {
            get;
            set;
        }

        public Complaint Complaint
        {
            get;
            set;
        }

        public ComplaintAction ComplaintAction
        {
            get;
            set;
        }

        public Account Account
        {
            get;
            set;
        }

        public AccountTransaction AccountTransaction
        {
            get;
            set;
        }

        public RequestForClarificationDoc RequestForClarificationDoc
        {
            get;
            set;
        }

        public ReductionProtocol ReductionProtocol
        {
            get;
            set;
        }

        public LotParticipant LotParticipant
        {
            get;
            set;
        }

        public CustomerPowerAttorney CustomerPowerAttorney
        {
            get;
            set;
        }

        public ReductionCustomer ReductionCustomer
        {
            get;
            set;
        }

        public RegistratorHistory RegistratorHistory
        {
            get;
            set;
        }

        public ReductionCancelContract ReductionCancelContract
        {
            get;
            set;
        }

        public DocumentFile DocumentFile
        {
            get;
            set;
        }

        public MessageSend MessageSend
        {
            get;
            set;
        }

        public string Parametr {
            get;
            set;
        }

        public int? ParametrInt {
            get;
            set;
        }

        public string Comment {
            get;
            set;
        }

        public DateTime CreateDate {
            get;
            set;
        }

        public DateTime StartDate {
            get;
            set;
        }
        
        public Message ActionMessage {
            get;
            set;
        }

        public ComplaintExpiration ActionExpiration {
            get;
            set;
        }

        public SynkOOC ActionSynkOOC {
            get;
            set;
        }

        public SynkFAS ActionSynkFAS {
            get;
            set;
        }

        /// <summary>
        /// Null means there is no deadline, so IsNotTooLateToNotify returns true.
        /// </summary>
        public DateTime? RequiredDate
        {
            get;
            set;
        }
        
        /// <summary>
        /// This is the run-once flag that ExecuteNow reads before processing and sets after it.
        /// </summary>
        public bool IsExecuted {
            get;
            set;
        }

        public CreditRequest CreditRequest
        {
            get;
            set;
        }

        public RequestForContractTermination RequestForContractTermination
        {
            get;
            set;
        }
               
        /// <summary>
        /// The setter is private, so only code inside this class can replace the collection.
        /// </summary>
        public ChildList SynkOOCSendObjects {
            get;
            private set;
        }


        #endregion
    }
}
