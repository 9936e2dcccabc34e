namespace Order.Common
{
    using System;
    using System.Xml.Serialization;
    using ORM.Engine;

    /// <summary>
    /// A single document file that can point back to the set it belongs to, either as a regulation
    /// file or as a schedule file.
    /// </summary>
    [Serializable]
    public class ProcurementDocumentFile : DocumentFile
    {
        public static ORM.Engine.PathsCollection AllBaseAttributes
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Both back-references return null and ignore assignment, so a file cannot reveal which
        /// list holds it.
        /// </summary>
        public ProcurementDocuments PurchaseRegulation
        {
            get
            {
                return null;
            }

            set
            {
            }
        }
        public ProcurementDocuments PurchaseSchedule
        {
            get
            {
                return null;
            }

            set
            {
            }
        }
    }
}
