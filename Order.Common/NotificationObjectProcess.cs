using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ZENTANO.Common.Config;
using ORM.Engine;
using SecurityService.Contract;
using BaseTrade.Public.CommonServices.Clients;
using Order.Common.Commands;
using Order.Common.Task.Common;
using Rts;
using BaseTrade.Public.CommonServices.Contracts;
using System.ServiceModel;

namespace Order.Common
{
    /// <summary>
    /// Maximum lengths for text values written to XML documents. Explanation and VeryLongTextType
    /// are separate constants, so changing one limit leaves the other at 4000.
    /// </summary>
    public static class XmlTextValueMaxLength
    { 
        public const int LongTextType = 2000;
        public const int Explanation = 4000;
        public const int VeryLongTextType = 4000;
    }

    public class NotificationObjectProcess
    {
        private static List<int> listTypes;

        /// <summary>
        /// NoInlining keeps this method as its own stack frame, so it keeps its own name in stack
        /// traces.
        /// Отправляет сообщение уведомления: письмо без получателей уходит его участнику и заказчику,
        /// а при заданном SMSSendEMail и на этот адрес (шлюз SMS); отправленное письмо сохраняется с
        /// получателями, уведомление запоминает его и время отправки (UTC). Возвращает текст
        /// отправленного сообщения; null, если у уведомления нет сообщения.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ProcessMessageNotificationObject(NotificationObject notification, string SMSSendEMail = "")
        {
            string result = null;
            Message message = notification.ActionMessage;
            if (message == null)
                return result;

            if (message.MessageSendTo.Count > 0)
                message.Save();
            else
            {
                List<BaseObject> receivers = new List<BaseObject>();
                if (message.Participant != null)
                    receivers.Add(message.Participant);
                if (message.Customer != null)
                    receivers.Add(message.Customer);
                message = Message.Отправить_письмо(receivers, message.Theme, message.MessageText, true, null, message.Reduction);
            }
            if (!string.IsNullOrEmpty(SMSSendEMail))
                Message.Отправить_письмо(string.Empty, SMSSendEMail, SMSSendEMail, message.Theme, message.MessageText, true, message.Reduction);

            notification.ActionMessage = message;
            notification.MessageSendDate = System.DateTime.UtcNow;
            result = message.MessageText;
            return result;
        }

        /// <summary>
        /// Типы уведомлений по контракту, сообщение которых составляется по типу.
        /// </summary>
        public static List<int> ListTypes
        {
            // NoInlining on the getter keeps it as a separate frame, like the methods beside it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (listTypes == null)
                    listTypes = new List<int>
                    {
                        MessageObject.Common.Contract.Factories.MessageFactory.Contract_ContractAgreementRequestCreated,
                        MessageObject.Common.Contract.Factories.MessageFactory.Contract_ContractTerminatedForCustomer,
                        MessageObject.Common.Contract.Factories.MessageFactory.Contract_ContractTerminatedForParticipant
                    };
                return listTypes;
            }
        }

        /// <summary>
        /// Составляет сообщение уведомления по контракту по его типу (участнику и заказчику контракта,
        /// с датой начала уведомления; текстом служит комментарий уведомления, если он задан) и
        /// отправляет его.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ProcessContractNotificationObject(NotificationObject notificationObject)
        {
            if (notificationObject.ActionMessage == null)
            {
                Contract contract = notificationObject.Contract;
                Message message = MessageObject.Common.Contract.Factories.MessageFactory.Create(contract, notificationObject.Type ?? 0,
                    contract.Participant, contract.Customer, notificationObject.StartDate);
                if (!string.IsNullOrEmpty(notificationObject.Comment))
                    message.MessageText = notificationObject.Comment;
                notificationObject.ActionMessage = message;
            }
            ProcessMessageNotificationObject(notificationObject);
        }
    }
}
