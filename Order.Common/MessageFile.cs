/*
 * Links one Message to one DocumentFile as a serializable BaseObject entity with its own ID, all
 * held in plain auto-properties.
 */
using ORM.Engine;
using System;

namespace Order.Common
{
    [Serializable]
    public partial class MessageFile : BaseObject
    {
        public int ID
        {
            get;
            set;
        }
        public Message Message
        {
            get;
            set;
        }
        public DocumentFile DocumentFile
        {
            get;
            set;
        }
    }
}
