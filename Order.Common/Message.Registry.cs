using System;
using System.Xml;

namespace Order.Common
{
    public partial class Message
    {
        /// <summary>Запись реестра жалоб, к которой относится сообщение.</summary>
        public SynkFAS FAS { get; set; }

        /// <summary>The message's own key in the registry exchange.</summary>
        public MessageObjectId ObjectId
        {
            get { return new MessageObjectId(GUID); }
        }

        /// <summary>Результат отправки сообщения подписчику (null, пока не задан).</summary>
        public SubscriberNotificationType? CompleteStatusCode { get; set; }

        /// <summary>The registry document node the message was last written into.</summary>
        public XmlNode NordDocument { get; private set; }

        /// <summary>
        /// Writes the message's registry fields into the document node (children named after the fields,
        /// replaced when present).
        /// </summary>
        public void SaveToNord(XmlNode document)
        {
            SetChild(document, "registryNumber", RegistryNumber);
            SetChild(document, "number", Number);
            SetChild(document, "version", Version);
            SetChild(document, "createdDate", CreatedDate.ToString("yyyy-MM-ddTHH:mm:ss"));
            NordDocument = document;
        }

        private static void SetChild(XmlNode parent, string name, string text)
        {
            var child = parent[name];
            if (child == null)
            {
                child = (parent.OwnerDocument ?? (XmlDocument)parent).CreateElement(name);
                parent.AppendChild(child);
            }
            child.InnerText = text ?? string.Empty;
        }
    }

    /// <summary>The key of a message in the registry exchange.</summary>
    public class MessageObjectId
    {
        public MessageObjectId(Guid guid)
        {
            Guid = guid;
        }

        public Guid Guid { get; private set; }
    }
}
