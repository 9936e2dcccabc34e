using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Lookup entry for a kind of check result, holding a Representation and a Name.
    /// </summary>
    [Serializable]
    public class OosComplaintCheckResultType : BaseObject
    {
        #region Fields

        private int id;
        private string representation;
        private string name;

        #endregion
        #region Properties

        /// <summary>
        /// A fresh copy of the base attributes and this type's own paths on every call, so changing
        /// the returned collection does not affect other callers.
        /// </summary>
        public static new PathsCollection AllBaseAttributes
        {
            get { return new PathsCollection(BaseObject.AllBaseAttributes) { "ID", "Representation", "Name" }; }
        }

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Representation
        {
            get { return representation; }
            set { representation = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        #endregion
    }
}
