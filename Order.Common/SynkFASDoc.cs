using System;
using System.Xml;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Документ записи реестра жалоб (SynkFAS.SynkFASDoc): the registry document XML with its version and signatures.
    /// </summary>
    [Serializable]
    public class SynkFASDoc : BaseObject
    {
        /// <summary>Версия документа.</summary>
        public string Version { get; set; }

        /// <summary>Блок подписей документа.</summary>
        public XmlNode SignatureXML { get; set; }

        /// <summary>XML документа.</summary>
        public NordValue SynkFASDocXML { get; set; }
    }

    /// <summary>
    /// Коды результата отправки сообщения подписчику.
    /// </summary>
    public enum SubscriberNotificationType
    {
        /// <summary>Ошибка конфигурации: the message could not be put into the registry.</summary>
        ConfigurationError = 1
    }
}
