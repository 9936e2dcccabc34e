/*
 * A serializable set of procurement documents that belongs to a customer or a participant. It
 * holds two file lists, PurchaseRegulationFiles and PurchaseScheduleFiles. Values are read and
 * written through the base object's Get and Set by a name string, and the lists through
 * GetChildList.
 */
namespace Order.Common
{
    using System;
    using ORM.Engine;
    using System.Xml.Serialization;

    [Serializable]
    public class ProcurementDocuments : BaseObject
    {
        public static ORM.Engine.PathsCollection AllBaseAttributes
        {
            get
            {
                // As with the file class, the getter returns null, so no attribute paths come from
                // here.
                return null;
            }
        }
        public int ID
        {
            get
            {
                // The ID is stored under the literal key "ID", which stays the same if the
                // property is renamed.
                return Get<int>("ID");
            }

            set
            {
                Set("ID", value);
            }
        }
        /// <summary>
        /// Customer or Participant: the side that owns the documents.
        /// </summary>
        public Customer Customer
        {
            get
            {
                return Get<Customer>("Customer");
            }

            set
            {
                Set("Customer", value);
            }
        }
        public Participant Participant
        {
            get
            {
                return Get<Participant>("Participant");
            }

            set
            {
                Set("Participant", value);
            }
        }
        /// <summary>
        /// Read-only collections with no setters.
        /// </summary>
        public ChildList PurchaseRegulationFiles
        {
            get
            {
                // GetChildList is called on every read, so callers change the returned list rather
                // than replacing it.
                return GetChildList("PurchaseRegulationFiles");
            }
        }
        public ChildList PurchaseScheduleFiles
        {
            get
            {
                return GetChildList("PurchaseScheduleFiles");
            }
        }
    }
}
