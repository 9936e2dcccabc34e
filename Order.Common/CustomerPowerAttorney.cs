/*
 * Models a customer's power of attorney as a BaseObject whose fields are read and written by
 * string name through GetValue and SetValue. The state methods move State between CommonState
 * values, and AddAction records each step as a CustomerPowerAttorneyAction carrying the state
 * current at that moment. AddNotification saves a message tied to this record by its ID and also
 * saves a second message flagged for the customer. BeforeSave replaces a LastModifyDate left at
 * default(DateTime) with the current time.
 */
using System;
using ORM.Engine;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IO;
namespace Order.Common
{
    [Serializable]
    public class CustomerPowerAttorney : BaseObject
    {

        #region Common
        public static new PathsCollection AllBaseAttributes { get { return GetAllBaseAttributes(typeof(CustomerPowerAttorney)); } }
        public int ID { get { return GetValue<int>("ID"); } set { SetValue("ID", value); } }
        public CommonState State { get { return GetValue<CommonState>("State"); } set { SetValue("State", value); } }
        public Customer Customer { get { return GetValue<Customer>("Customer"); } set { SetValue("Customer", value); } }
        public Customer CustomerManager { get { return GetValue<Customer>("CustomerManager"); } set { SetValue("CustomerManager", value); } }
        public DateTime CreateDate { get { return GetValue<DateTime>("CreateDate"); } set { SetValue("CreateDate", value); } }
        public DateTime LastChangeDate { get { return GetValue<DateTime>("LastChangeDate"); } set { SetValue("LastChangeDate", value); } }
        public DateTime ExpiaretionDate { get { return GetValue<DateTime>("ExpiaretionDate"); } set { SetValue("ExpiaretionDate", value); } }
        public bool DontExpiaretion { get { return GetValue<bool>("DontExpiaretion"); } set { SetValue("DontExpiaretion", value); } }
        public bool AccessToAllReductions { get { return GetValue<bool>("AccessToAllReductions"); } set { SetValue("AccessToAllReductions", value); } }
        public string RejectReason { get { return GetValue<string>("RejectReason"); } set { SetValue("RejectReason", value); } }
        public ChildList QueryFiles { get { return GetChildList<CustomerPowerAttorneyQueryFile>("CustomerPowerAttorney.QueryFiles"); } }
        public ChildList CancelFiles { get { return GetChildList<CustomerPowerAttorneyCancelFile>("CustomerPowerAttorney.CancelFiles"); } }
        public ChildList AllowFiles { get { return GetChildList<CustomerPowerAttorneyAllowFile>("CustomerPowerAttorney.AllowFiles"); } }
        public ChildList History { get { return GetChildList<CustomerPowerAttorneyAction>("History"); } }
        public byte[] Signature { get { return GetValue<byte[]>("Signature"); } set { SetValue("Signature", value); } }
        /// <summary>
        /// Unlike the other lists, this one is built anew on every read: it links Message objects
        /// through ExternalID and filters them with Criterion.Equal on CustomerPowerAttorneyFlag
        /// being true, the same two fields AddNotification sets.
        /// </summary>
        public ChildList Notifications { get { return new ChildList(this, typeof(Message), "ExternalID", Criterion.Equal("CustomerPowerAttorneyFlag", true)); } }
        public ChildList Users { get { return GetChildList<User>("Users"); } }
        public DateTime? LastModifyDate { get { return GetValue<DateTime?>("LastModifyDate"); } set { SetValue("LastModifyDate", value); } }


        
        protected override void BeforeSave()
        {
            // A null date stays null; only a value equal to default(DateTime), 1 January 0001, is
            // replaced, so any real date set earlier survives the save.
            if (LastModifyDate != null)
            {
                if (LastModifyDate == default(DateTime)) LastModifyDate = DateTime.Now;
            }
        }

        public void AddNotification(Message message)
        {
            if (message == null)
            {
                throw new ArgumentException("message");
            }
            message.Customer = Customer;
            message.CustomerPowerAttorneyFlag = true;
            // ExternalID takes this record's ID, which together with the flag above is what the
            // Notifications list keys on.
            message.ExternalID = ID;
            message.Save();
            // A second, separate message is saved for the customer side: it copies only the text
            // and ExternalID, carries ClientNotificationsFlag and CustomerFlag, and gets no
            // Customer here.
            Message msg = OrderFabric.CreateMessage();
            msg.ClientNotificationsFlag = true;
            msg.CustomerFlag = true;
            msg.Text = message.Text;
            msg.ExternalID = ID;
            msg.Save();
            // The lookup by ID keeps the same message from being added twice when AddNotification
            // is called again with it; the Find and the Add each read Notifications, so each works
            // on a newly built list.
            if (Notifications.Find(x => ((Message)x).ID == message.ID) == null) Notifications.Add(message);
        }


        #endregion

        #region States

        /// <summary>
        /// Leaves State unchanged.
        /// </summary>
        public void Формирование_документа()
        {
        }

        public void Внести_изменения()
        {
            State = CommonState.Create();
        }

        public void Отправлено_на_подтверждение()
        {
            State = CommonState.WaitingForConfirm();
        }

        public void Подтвердить()
        {
            State = CommonState.Confirmed();
        }

        /// <summary>
        /// The reason of the rejection is kept in RejectReason.
        /// </summary>
        public void Отклонить(string str)
        {
            State = CommonState.Rejected();
            RejectReason = str;
        }

        /// <summary>
        /// Returns the record to Confirmed, the same state Подтвердить sets.
        /// </summary>
        public void Разблокировать(string str)
        {
            State = CommonState.Confirmed();
        }

        /// <summary>
        /// Sets Blocked; unlike Отклонить, nothing is written to RejectReason.
        /// </summary>
        public void Заблокировать(string str)
        {
            State = CommonState.Blocked();
        }

        /// <summary>
        /// The shorter overloads forward to the three-argument form, defaulting direct_save to
        /// false and comment to null.
        /// </summary>
        public void AddAction(string actionType)
        {
            AddAction(actionType, false);
        }

        public void AddAction(string actionType, bool direct_save)
        {
            AddAction(actionType, direct_save, null);
        }

        public void AddAction(string actionType, string comment)
        {
            AddAction(actionType, false, comment);
        }

        /// <summary>
        /// The action itself is always saved at once. With direct_save this record is then saved
        /// and the action is not added to History; otherwise the action is only added to History
        /// and this record is not saved here.
        /// </summary>
        public void AddAction(string actionType, bool direct_save, string comment)
        {
            CustomerPowerAttorneyAction action = new CustomerPowerAttorneyAction();
            action.ActionDate = DateTime.Now;
            action.ActionType = actionType;
            action.Comment = comment;
            action.CustomerPowerAttorney = this;
            // Takes the state as it is right now, so call AddAction after the state method whose
            // step it records, e.g. Подтвердить then AddAction to log Confirmed.
            action.State = State;
            action.User = User.CurrentUser;
            action.Save();
            if (direct_save)
            {
                Save();
            }
            else
            {
                History.Add(action);
            }
        }
        #endregion
    }
}
