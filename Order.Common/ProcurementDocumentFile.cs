/*
 * A serializable document file that points back to its owning ProcurementDocuments through one of
 * two properties, PurchaseRegulation or PurchaseSchedule, which pair by name with the two file
 * lists that ProcurementDocuments exposes.
 */
namespace Order.Common
{
    using System;
    using System.Xml.Serialization;
    using ORM.Engine;

    [Serializable]
    public class ProcurementDocumentFile : DocumentFile
    {
        public static ORM.Engine.PathsCollection AllBaseAttributes
        {
            get
            {
                // The getter returns null, so no base attribute paths are supplied by this class.
                return null;
            }
        }
        /// <summary>
        /// The back-reference that is set tells which list holds the file.
        /// </summary>
        public ProcurementDocuments PurchaseRegulation
        {
            get
            {
                // The key is a string literal, so renaming the property does not change the name
                // used with Get and Set.
                return Get<ProcurementDocuments>("PurchaseRegulation");
            }

            set
            {
                Set("PurchaseRegulation", value);
            }
        }
        public ProcurementDocuments PurchaseSchedule
        {
            get
            {
                return Get<ProcurementDocuments>("PurchaseSchedule");
            }

            set
            {
                Set("PurchaseSchedule", value);
            }
        }
    }
}
