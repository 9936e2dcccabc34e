/*
 * Describes a kind of complaint decision by an integer ID, a representation string and a name, all
 * exposed as plain get/set properties.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    [Serializable]
    public class OosComplaintDecisionType : BaseObject
    {
        #region Fields

        private int id;
        private string representation;
        private string name;

        #endregion
        #region Properties

        /// <summary>
        /// The initializer adds no paths, so the result matches BaseObject.AllBaseAttributes and
        /// does not list ID, Representation or Name.
        /// </summary>
        public static new PathsCollection AllBaseAttributes
        {
            get { return new PathsCollection(BaseObject.AllBaseAttributes) {}; }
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
