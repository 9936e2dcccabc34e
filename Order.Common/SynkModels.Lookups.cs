using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    public partial class SynkState
    {
        /// <summary>
        /// The stored state row with the given key (null when there is none).
        /// </summary>
        private static SynkState LoadObject(int id)
        {
            return LoadObject<SynkState>(id);
        }

        /// <summary>
        /// The registry confirmed the exported message: the state "Экспортирован".
        /// </summary>
        public static SynkState ConfirmOk
        {
            get { return Экспортирован; }
        }
    }

    public partial class SynkMessageType
    {
        /// <summary>
        /// The stored message type row with the given key (null when there is none).
        /// </summary>
        private static SynkMessageType LoadObject(int id)
        {
            return LoadObject<SynkMessageType>(id);
        }

        /// <summary>
        /// The operation kinds of a registry message (a new object, its current version, its
        /// cancellation) are rows named "New", "Active" and "Cancel".
        /// </summary>
        public static SynkMessageType New
        {
            get { return ByName("New"); }
        }

        public static SynkMessageType Active
        {
            get { return ByName("Active"); }
        }

        public static SynkMessageType Cancel
        {
            get { return ByName("Cancel"); }
        }

        private static SynkMessageType ByName(string name)
        {
            return LoadObject<SynkMessageType>("Name", name);
        }

        /// <summary>
        /// The name, as it is written into the registry messages (e.g. "Cancel").
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    public partial class SynkObjectType
    {
        /// <summary>
        /// The object type of the procedure protocols: the row whose code is "OOS_PROTOCOL".
        /// </summary>
        public static SynkObjectType OOS_PROTOCOL
        {
            get { return LoadObject<SynkObjectType>("Code", "OOS_PROTOCOL"); }
        }
    }
}
