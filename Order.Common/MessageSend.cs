/*
 * Holds one delivery of a Message to a single recipient, which is either a raw Name and EMail pair
 * or a linked User, Customer or Participant. The lookup methods resolve that recipient by a fixed
 * priority. AddFault records a mail delivery failure inside the JSON payload of the linked
 * Message.
 */
using System;
using System.Data;
using System.Text;
using System.Runtime.Serialization.Json;
using ORM.Engine;


namespace Order.Common
{
    [Serializable]
    public partial class MessageSend : BaseObject
    {
        /// <summary>
        /// Наименование организации, на которую отсылаем сообщение
        /// </summary>
        public string GetTargerName()
        {
            // A set EMail takes priority over the linked entities, so Name is returned even when
            // it is null. Otherwise the first non-null of User, Customer and Participant supplies
            // the name; for example, with only Customer set the result is Customer.Name.
            if (EMail != null)
                return Name;
            if (User != null)
                return User.Name;
            if (Customer != null)
                return Customer.Name;
            if (Participant != null)
                return Participant.Name;
            return null;
        }

        /// <summary>
        /// E-mail, на который отсылаем сообщение.
        /// </summary>
        public string GetTargetEmail()
        {
            if (EMail != null)
                return EMail;
            if (User != null)
                return User.EMail;
            if (Customer != null)
                return Customer.EMail;
            if (Participant != null)
                return Participant.EMail;
            return null;
        }

        /// <summary>
        /// Проверено ли почтовое предупреждение
        /// </summary>
        public bool IsTargetEmailChecked()
        {
            // Unlike the name and address lookups, this check never looks at EMail. A send with
            // only EMail set reports false, and so does one with no recipient at all.
            if (User != null)
                return User.IsEmailChecked;
            if (Customer != null)
                return Customer.IsEmailChecked;
            if (Participant != null)
                return Participant.IsEmailChecked;
            return false;
        }

        /// <summary>
        /// Проверка будет ли считаться, что почта не доставлена
        /// </summary>
        public bool IsTargetEmailFaulted()
        {
            if (User != null)
                return User.IsEmailFaulted;
            if (Customer != null)
                return Customer.IsEmailFaulted;
            if (Participant != null)
                return Participant.IsEmailFaulted;
            return false;
        }

        /// <summary>
        /// Reads the payload as UTF-8 JSON, adds the fault to it and writes the whole payload back
        /// as a string. A null or empty payload starts a fresh BodyEmailPayload. Message must be
        /// non-null here.
        /// </summary>
        public void AddFault(DateTime sendTime, string statusCode, string diagnosticCode)
        {
            var payLoad = new BodyEmailPayload();
            if (!string.IsNullOrEmpty(Message.PayLoad))
                payLoad = JSONHelper.FromBytes<BodyEmailPayload>(Encoding.UTF8.GetBytes(Message.PayLoad));
            var fault = payLoad.AddTargetMailFault(sendTime, statusCode, diagnosticCode);
            var bytes = JSONHelper.ToBytes<BodyEmailPayload>(payLoad);
            Message.PayLoad = Encoding.UTF8.GetString(bytes);
        }


        /// <summary>
        /// Returns a new PathsCollection, built from the class's path set, on every read.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                return new PathsCollection(_PathsSetOfCurrentClass);
            }
        }


        public int ID { get; set; }

        public Message Message { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// When set, this address and Name take priority over the User, Customer and Participant
        /// contacts in the name and address lookups.
        /// </summary>
        public string EMail { get; set; }

        public User User { get; set; }
        
        public Customer Customer { get; set; }
        
        public Participant Participant { get; set; }

        public bool IsRead { get; set; }

        public DateTime Date { get; set; }

        /// <summary>
        /// Отображать как сообщение
        /// </summary>
        public bool IsSendMessage { get; set; }

        /// <summary>
        /// Отображать как письмо
        /// </summary>
        public bool IsSendByMail { get; set; }

        /// <summary>
        /// Скрытое из вида
        /// </summary>
        public bool IsHidden { get; set; }

    }
}
