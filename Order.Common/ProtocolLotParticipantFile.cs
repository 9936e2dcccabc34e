namespace Order.Common
{
    using System;
    using ORM.Engine;

    /// <summary>
    /// Файл-основание к протоколу рассмотрения заявок
    /// </summary>
    [Serializable]
    public class ProtocolLotParticipantFile
        : BaseObject
    {
        /// <summary>
        /// Static and shared by all instances of the type.
        /// </summary>
        private static readonly PathsCollection allBaseAttributes = new PathsCollection();

        /// <summary>
        /// Все базовые атрибуты
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get { return allBaseAttributes; }
        }

        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID
        {
            get;
            set;
        }

        /// <summary>
        /// Участник в протоколе
        /// </summary>
        public ProtocolLotParticipant Other
        {
            // Despite its name, this is the link back to the participant's entry in the protocol
            // that this file supports.
            get;
            set;
        }

        /// <summary>
        /// Файл документа
        /// </summary>
        public DocumentFile DocumentFile
        {
            // The attached document itself; this entity only pairs it with the participant entry.
            get;
            set;
        }
    }
}
