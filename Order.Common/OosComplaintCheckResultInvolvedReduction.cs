/*
 * Links a Reduction to a complaint check result and a tender suspension, together with a date, an
 * optional plan year and two free-text strings. Every property is a plain field accessor, and
 * AllBaseAttributes names each of them as a path on top of the base set.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Because the type is serializable, binary serialization carries the referenced Reduction,
    /// check result and suspension objects along with it whenever they are set.
    /// </summary>
    [Serializable]
    public class OosComplaintCheckResultInvolvedReduction : BaseObject
    {
        #region Fields

        private int id;
        /// <summary>
        /// DateTime is a value type, so if this field is never assigned it holds DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime date;

        private Reduction reduction;
        private OosComplaintCheckResult complaintCheckResult;
        private OosTenderSuspension tenderSuspension;

        /// <summary>
        /// This field is nullable, so null means no plan year was given, unlike ID and Date, which
        /// always carry a value.
        /// </summary>
        private int? yearPlan;
        private string description;
        private string info;

        #endregion
        #region Properties

        /// <summary>
        /// The base attributes together with this type's own attribute paths.
        /// </summary>
        public static new PathsCollection AllBaseAttributes
        {
            get { return new PathsCollection(BaseObject.AllBaseAttributes) { "ID", "Date", "Reduction", "ComplaintCheckResult", "TenderSuspension", "YearPlan", "Description", "Info" }; }
        }

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        public Reduction Reduction
        {
            get { return reduction; }
            set { reduction = value; }
        }

        public OosComplaintCheckResult ComplaintCheckResult
        {
            get { return complaintCheckResult; }
            set { complaintCheckResult = value; }
        }

        public OosTenderSuspension TenderSuspension
        {
            get { return tenderSuspension; }
            set { tenderSuspension = value; }
        }

        public int? YearPlan
        {
            get { return yearPlan; }
            set { yearPlan = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Info
        {
            get { return info; }
            set { info = value; }
        }

        #endregion
    }
}
