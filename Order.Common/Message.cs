/*
 * Builds, sends and describes mail messages. Most static factory overloads differ only in how
 * receivers are supplied; each forwards to Create, passing true in its sixth argument from the
 * Отправить_письмо overloads and false from the Создать_письмо ones. The reduction helpers route
 * through Отправить_письмо. The two support helpers build a message with a dedicated creator and
 * hand it to SendMessageToSupport. The remaining members are instance properties, plus a lookup
 * that finds an HTML document among the attached files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine.Attributes;
using System.ServiceModel;
using ORM.Engine;
using System.Net.Mail;
using Order.Common;
using Services.Common;
using System.Runtime.CompilerServices;

namespace Order.Common
{
    [Serializable]
    public partial class Message : BaseObject
    {
        /// <summary>
        /// Builds the support notice for a new support request, then sends it, in that order. Any
        /// exception from either step propagates to the caller.
        /// </summary>
        public static void SendRequestToSupportCreatedEmail(RequestToSupport request)
        {
            try
            {
                Message msgForSupport = Message.CreateRequestToSupportMessageForSupportCreated(request);
                SendMessageToSupport(msgForSupport);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// The same two steps as the request-created notice, with etp and emailReciever passed
        /// through to the message creator unchanged. Failures propagate to the caller.
        /// </summary>
        public static void SendSurveyContextAdvertisementEmail(RequestToSupport request, string etp, string emailReciever)
        {
            try
            {
                Message msg = Message.CreateSurveyContextAdvertisementSupportMessage(request, etp, emailReciever);
                SendMessageToSupport(msg);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// from = from_user_id, to = to_user_id, 
        /// isSystem = Является ли письмо системным?
        /// </summary>
        public static Message Отправить_письмо(object to, string theme, string text, bool isSystem, string from = null,
            Reduction reduction = null, bool overrideFrom = false, bool sendToEmail = true, params DocumentFile[] files)
        {
            // The name-and-address overloads hand Create a List<object> holding the name and the
            // address. This overload refuses a List<object> instead of forwarding it. For example,
            // passing new List<object> { "a", "b" } throws an ArgumentException whose parameter
            // name is "to".
            if (to is List<object>)
            {
                throw new ArgumentException("Данные по аргументам не соответствуют сигнатуре метода.", "to");
            }
            if (reduction == null)
                return Create(string.Empty, to, theme, text, isSystem, true, from, reduction, overrideFrom, sendToEmail, files);

            return Create(string.Empty, to, theme, text, isSystem, true, from, reduction, overrideFrom, sendToEmail, files);
        }

        /// <summary>
        /// from = from_user_id, to = to_user_id, 
        /// isSystem = Является ли письмо системным?
        /// </summary>
        public static Message Отправить_письмо(BaseObject to, string theme, string text, bool isSystem, string from = null,
            Reduction reduction = null, bool overrideFrom = false, bool sendToEmail = true, params DocumentFile[] files)
        {
            // Takes a single receiver object. The sender name is empty, and the from user id,
            // reduction and flags pass through unchanged.
            return Create(string.Empty, to, theme, text, isSystem, true, from, reduction, overrideFrom, sendToEmail, files);
        }

        /// <summary>
        /// from = from_user_id, to = to_user_id, 
        /// isSystem = Является ли письмо системным?
        /// </summary>
        public static Message Отправить_письмо(List<BaseObject> toList, string theme, string text, bool isSystem,
            string from = null, Reduction reduction = null, bool overrideFrom = false, bool sendToEmail = true, params DocumentFile[] files)
        {
            // Takes several receivers in one call. The list is forwarded to Create as given, in
            // the same order.
            if (reduction == null)
                return Create(string.Empty, toList, theme, text, isSystem, true, from, reduction, overrideFrom, sendToEmail, files);

            return Create(string.Empty, toList, theme, text, isSystem, true, from, reduction, overrideFrom, sendToEmail, files);
        }

        /// <summary>
        /// nameFrom and nameTo is used when has no account
        /// isSystem = Является ли письмо системным?
        /// </summary>
        public static Message Отправить_письмо(string nameFrom, string nameTo, string emailTo, string theme, string text, bool isSystem,
                                               Reduction reduction = null, params DocumentFile[] files)
        {
            // Used when neither side has an account. The receiver goes to Create as a two-element
            // list ordered name then address. The from user id is null, overrideFrom is false and
            // sendToEmail is true, whatever the caller wants.
            return Create(nameFrom, new List<object> { nameTo, emailTo }, theme, text, isSystem, true, null, reduction, false, true, files);
        }

        /// <summary>
        /// from = from_user_id, to = to_user_id, 
        /// isSystem = Является ли письмо системным?
        /// </summary>
        public static Message Создать_письмо(object to, string theme, string text, bool isSystem, string from = null,
            Reduction reduction = null, bool overrideFrom = false, bool sendToEmail = true, params DocumentFile[] files)
        {
            // Same arguments as the matching Отправить_письмо overload, except that false is
            // passed in Create's sixth argument.
            return Create(string.Empty, to, theme, text, isSystem, false, from, reduction, overrideFrom, sendToEmail, files);
        }

        /// <summary>
        /// from = from_user_id, to = to_user_id, 
        /// isSystem = Является ли письмо системным?
        /// </summary>
        public static Message Создать_письмо(BaseObject to, string theme, string text, bool isSystem, string from = null,
            Reduction reduction = null, bool overrideFrom = false, bool sendToEmail = true, params DocumentFile[] files)
        {
            return Create(string.Empty, to, theme, text, isSystem, false, from, reduction, overrideFrom, sendToEmail, files);
        }

        /// <summary>
        /// from = from_user_id, to = to_user_id, 
        /// isSystem = Является ли письмо системным?
        /// </summary>
        public static Message Создать_письмо(List<BaseObject> toList, string theme, string text, bool isSystem, string from = null,
            Reduction reduction = null, bool overrideFrom = false, bool sendToEmail = true, params DocumentFile[] files)
        {
            return Create(string.Empty, toList, theme, text, isSystem, false, from, reduction, overrideFrom, sendToEmail, files);
        }

        /// <summary>
        /// nameFrom and nameTo is used when has no account
        /// isSystem = Является ли письмо системным?
        /// </summary>
        public static Message Создать_письмо(string nameFrom, string nameTo, string emailTo, string theme, string text, bool isSystem,
                                             Reduction reduction = null, params DocumentFile[] files)
        {
            // Builds the same two-element name-then-address list as the matching Отправить_письмо
            // overload, but passes false in Create's sixth argument.
            return Create(nameFrom, new List<object> { nameTo, emailTo }, theme, text, isSystem, false, null, reduction, false, true, files);
        }

        /// <summary>
        ///Список имен полчателей
        /// </summary>
        public static List<string> Имена_списка_получателей(List<BaseObject> to_list)
        {
            // Yields one name per receiver, in list order, via GetToName. An empty list gives an
            // empty result. A null list throws when the foreach begins.
            var result = new List<string>();
            foreach (var to in to_list)
            {
                result.Add(GetToName(to));
            }
            return result;
        }

        public static Message CreateReductionMessage(Reduction reduction, List<BaseObject> receivers, string theme, string text,
                                                     bool isSystem, params DocumentFile[] files)
        {
            // Routes through the list overload of Отправить_письмо, so the result is the same as
            // calling that overload with a null from user id, overrideFrom false and sendToEmail
            // true.
            return Отправить_письмо(receivers, theme, text, isSystem, null, reduction, false, true, files);
        }

        public static Message CreateReductionMessageToCustomer(Reduction reduction, Customer receiver, string theme, string text,
                                                               bool isSystem, params DocumentFile[] files)
        {
            // Routes through a single-receiver Отправить_письмо overload with the same fixed from
            // and flag values as CreateReductionMessage.
            return Отправить_письмо(receiver, theme, text, isSystem, null, reduction, false, true, files);
        }

        public static Message CreateReductionMessageToParticipant(Reduction reduction, Participant receiver, string theme, string text,
                                                                  bool isSystem, params DocumentFile[] files)
        {
            // Like the customer variant, but for a participant receiver. The flags and the null
            // from user id are identical.
            return Отправить_письмо(receiver, theme, text, isSystem, null, reduction, false, true, files);
        }

        /// <summary>
        /// Получает первый попавшийся HTML документ.
        /// </summary>
        public DocumentFile GetHTMLDocumentFile()
        {
            // Every entry must be a MessageFile, or Cast throws. Each Extansion must hold exactly
            // one DocumentFile, or Single throws. Evaluation is lazy, so entries after the first
            // HTML match are never examined. If there is no match, the result is null.
            return MessageFiles.Cast<MessageFile>()
                                                    .Select((rf) => rf.Extansion.Cast<DocumentFile>().Single())
                                                    .Where((rf) => rf.IsHtml)
                                                    .FirstOrDefault();
        }

        /// <summary>
        /// Static and shared by all instances. Only code inside the class can assign it.
        /// </summary>
        public static PathsCollection AllBaseAttributes { get; private set; }

        public int ID { get; set; }

        public DateTime Date { get; set; }

        public string Theme { get; set; }

        public string MessageText { get; set; }

        public string Name { get; set; }

        public User User { get; set; }

        public Customer Customer { get; set; }

        public Participant Participant { get; set; }

        public Reduction Reduction { get; set; }

        public Message Parent { get; set; }

        /// <summary>
        /// Raw bytes, stored as given.
        /// </summary>
        public byte[] Signature { get; set; }

        /// <summary>
        /// Nullable, so a message can be marked system, non-system or not set.
        /// </summary>
        public bool? IsSystemMessage { get; set; }

        public bool IsHtmlMessage { get; set; }

        /// <summary>
        /// Only the class can replace the collection. GetHTMLDocumentFile reads it.
        /// </summary>
        public ChildList MessageFiles { get; private set; }

        /// <summary>
        /// Receiver entries, replaceable only from inside the class.
        /// </summary>
        public ChildList MessageSendTo { get; private set; }

        public MessageSendSmtpAccount MessageSendSmtpAccount { get; set; }

        public MessageSendPriority MessageSendPriority { get; set; }

        public DateTime? OtcLastChangeDate { get; set; }

        public int? OtcMessageId { get; set; }
    }
}
