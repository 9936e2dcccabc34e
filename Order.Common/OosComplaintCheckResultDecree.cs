/*
 * Holds a decree record: an integer ID, a number string, a date and a list of attached decree
 * files. Each value is exposed through a plain get/set property, and a static collection lists the
 * attribute paths the type declares.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    [Serializable]
    public class OosComplaintCheckResultDecree : BaseObject
    {
        #region Fields

        private int id;
        private string number;
        private DateTime date;

        /// <summary>
        /// This list has only a getter below, so callers can work with the list but cannot swap it
        /// for another one.
        /// </summary>
        private ChildList decreeFiles;

        #endregion
        #region Properties

        /// <summary>
        /// Returns a new collection on each call, holding the base attributes together with this
        /// type's own attribute paths.
        /// </summary>
        public static new PathsCollection AllBaseAttributes
        {
            get { return new PathsCollection(BaseObject.AllBaseAttributes) { "ID", "Number", "Date", "DecreeFiles" }; }
        }

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Number
        {
            get { return number; }
            set { number = value; }
        }

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        public ChildList DecreeFiles
        {
            get { return decreeFiles; }
        }

        #endregion
    }
}
