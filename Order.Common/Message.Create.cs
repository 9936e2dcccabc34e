/*
 * Message assembles outgoing letters. The public factory methods compose the text and pass
 * everything to Create. Create fills the header, resolves the sender and turns the `to` argument
 * into MessageSend rows through AddReceiver. It attaches files and saves only when asked.
 * AddReceiver relies on state Create sets first: the MessageSendTo list and the message Date.
 * SendMessageToSupport saves a letter and gives it the support address when it has no receivers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Configuration;
using ORM.Engine;

namespace Order.Common
{
    public partial class Message
    {
        /// <summary>
        /// Имя параметра appSettings с адресом службы поддержки.
        /// </summary>
        public const string SupportEmailSettingName = "SupportEmail";

        /// <summary>
        /// Служебные данные письма (JSON), например сведения о недоставке.
        /// </summary>
        public string PayLoad { get; set; }

        /// <summary>
        /// Создаёт письмо: отправитель (имя без учётной записи, пользователь с ID from или, при
        /// overrideFrom, текст from как имя), получатели (объект, список объектов или список
        /// из имени и адреса для получателя без учётной записи), вложения. Отправляемое письмо
        /// (send) сохраняется вместе с получателями и вложениями, созданное остаётся несохранённым.
        /// </summary>
        private static Message Create(string nameFrom, object to, string theme, string text, bool isSystem, bool send,
            string from, Reduction reduction, bool overrideFrom, bool sendToEmail, DocumentFile[] files)
        {
            Message message = new Message();
            // The child lists must exist before any receiver or file is added, because AddReceiver
            // and the file loop append to them.
            message.MessageSendTo = new ChildList(message, typeof(MessageSend), "Message");
            message.MessageFiles = new ChildList(message, typeof(MessageFile), "Message");
            // Set before receivers are added: each MessageSend copies this Date.
            message.Date = DateTime.Now;
            message.Theme = theme;
            message.MessageText = text;
            message.IsSystemMessage = isSystem;
            message.Reduction = reduction;
            message.Name = nameFrom;

            // With overrideFrom, from is a display name that replaces nameFrom. Otherwise a
            // non-empty from must be a numeric user ID: "42" loads User 42 and Name stays
            // nameFrom, while non-numeric text makes int.Parse throw.
            if (overrideFrom)
            {
                message.Name = from;
            }
            else if (!string.IsNullOrEmpty(from))
            {
                message.User = LoadObject<User>(int.Parse(from));
            }

            // A List<object> is tested first because it is also IEnumerable. Element 0 is the name
            // and element 1 the address, so the list needs at least two items. A null `to` adds no
            // receiver and raises no error.
            List<object> nameAndEmail = to as List<object>;
            if (nameAndEmail != null)
            {
                message.AddReceiver(null, (string)nameAndEmail[0], (string)nameAndEmail[1], sendToEmail);
            }
            else if (to is BaseObject)
            {
                message.AddReceiver((BaseObject)to, null, null, sendToEmail);
            }
            else if (to is IEnumerable)
            {
                // Every element is cast to BaseObject; one of any other type throws
                // InvalidCastException, possibly after earlier receivers were already added.
                foreach (BaseObject receiver in ((IEnumerable)to).Cast<BaseObject>())
                    message.AddReceiver(receiver, null, null, sendToEmail);
            }
            else if (to != null)
            {
                throw new ArgumentException("Неизвестный получатель письма: " + to.GetType().FullName, "to");
            }

            // Null entries in files are skipped rather than attached.
            if (files != null)
            {
                foreach (DocumentFile file in files.Where(f => f != null))
                    message.MessageFiles.Add(new MessageFile { Message = message, DocumentFile = file });
            }

            // Only a sent letter is stored; its receivers and files are stored with it.
            if (send)
                message.Save();
            return message;
        }

        /// <summary>
        /// Добавляет получателя: пользователя, заказчика или участника, либо имя и адрес.
        /// </summary>
        private void AddReceiver(BaseObject receiver, string name, string email, bool sendToEmail)
        {
            MessageSend messageSend = new MessageSend();
            messageSend.Message = this;
            messageSend.Date = Date;
            // Every receiver row is marked as sent; only IsSendByMail varies, by the caller's
            // flag.
            messageSend.IsSendMessage = true;
            messageSend.IsSendByMail = sendToEmail;
            // A known object fills exactly one of User, Customer or Participant. Name and EMail
            // are filled only when receiver is null.
            if (receiver is User)
                messageSend.User = (User)receiver;
            else if (receiver is Customer)
                messageSend.Customer = (Customer)receiver;
            else if (receiver is Participant)
                messageSend.Participant = (Participant)receiver;
            else if (receiver != null)
                throw new ArgumentException("Получателем письма может быть пользователь, заказчик или участник: " + receiver.GetType().FullName, "receiver");
            else
            {
                messageSend.Name = name;
                messageSend.EMail = email;
            }
            MessageSendTo.Add(messageSend);
        }

        /// <summary>
        /// Имя получателя: пользователя, заказчика или участника.
        /// </summary>
        private static string GetToName(BaseObject to)
        {
            if (to is User)
                return ((User)to).Name;
            if (to is Customer)
                return ((Customer)to).Name;
            if (to is Participant)
                return ((Participant)to).Name;
            return to == null ? null : to.ToString();
        }

        /// <summary>
        /// Отправляет письмо по почте через службу поддержки: письму без получателей получателем
        /// назначается адрес службы поддержки; письмо сохраняется.
        /// </summary>
        private static void SendMessageToSupport(Message message)
        {
            // A letter whose receiver list was never created gets one here, so that AddReceiver
            // has a list to add to.
            if (message.MessageSendTo == null)
                message.MessageSendTo = new ChildList(message, typeof(MessageSend), "Message");
            // The support address is used only as a fallback: a letter that already has receivers
            // keeps them and gets no support row.
            if (message.MessageSendTo.Count == 0)
            {
                string supportEmail = WebConfigurationManager.AppSettings[SupportEmailSettingName];
                // A missing or empty setting throws before anything is saved.
                if (string.IsNullOrEmpty(supportEmail))
                    throw new InvalidOperationException("Не задан адрес службы поддержки (" + SupportEmailSettingName + ").");
                message.AddReceiver(null, "Служба поддержки", supportEmail, true);
            }
            message.Save();
        }

        /// <summary>
        /// Письмо службе поддержки о новом обращении: тема и текст обращения, контакты автора,
        /// вложенные файлы обращения.
        /// </summary>
        public static Message CreateRequestToSupportMessageForSupportCreated(RequestToSupport request)
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine("Поступило обращение в службу поддержки.");
            text.AppendLine("Дата: " + request.RequestDateTime.ToString("dd.MM.yyyy HH:mm"));
            text.AppendLine("Пользователь: " + request.UserName);
            text.AppendLine("ИНН организации: " + request.OrganizationInn);
            text.AppendLine("Телефон: " + request.PhoneNumber);
            text.AppendLine("E-mail: " + request.EMail);
            text.AppendLine("Тема: " + request.RequestSubject);
            text.AppendLine(request.RequestMessage);

            // Without request files the letter gets an empty file array. Otherwise each item is
            // cast to RequestToSupportFile, and null DocumentFile values are dropped later in
            // Create.
            DocumentFile[] files = request.RequestFiles == null
                ? new DocumentFile[0]
                : request.RequestFiles.Cast<RequestToSupportFile>().Select(f => f.DocumentFile).ToArray();
            // `to` is null and send is false, so the letter comes back unsaved and without
            // receivers. SendMessageToSupport would then add the support address and save it.
            return Create(request.UserName, null, "Обращение в службу поддержки: " + request.RequestSubject, text.ToString(),
                          true, false, null, null, false, true, files);
        }

        /// <summary>
        /// Письмо по обращению об опросе или рекламе на площадке etp, адресованное emailReciever.
        /// </summary>
        public static Message CreateSurveyContextAdvertisementSupportMessage(RequestToSupport request, string etp, string emailReciever)
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine("Площадка: " + etp);
            text.AppendLine("Пользователь: " + request.UserName);
            text.AppendLine("ИНН организации: " + request.OrganizationInn);
            text.AppendLine("Телефон: " + request.PhoneNumber);
            text.AppendLine("E-mail: " + request.EMail);
            text.AppendLine(request.RequestMessage);
            // The same string serves as the receiver's name and address: for "a@b" the MessageSend
            // gets Name "a@b" and EMail "a@b". The letter is not saved.
            return Create(request.UserName, new List<object> { emailReciever, emailReciever }, request.RequestSubject, text.ToString(),
                          true, false, null, null, false, true, null);
        }
    }
}
