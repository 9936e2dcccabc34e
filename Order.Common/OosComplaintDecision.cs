/*
 * Records a decision on an OosComplaint: its number, a prescription number, a version, a date, the
 * decision type, flags for violations and prescription, a print-form file and two lists of files.
 * The two file lists are read-only, and every other field has a plain get/set accessor.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    [Serializable]
    public class OosComplaintDecision : BaseObject
    {
        #region Fields

        private int id;
        private string number;
        private string prescritpionNumber;
        private int version;
        private DateTime date;

        private OosComplaint complaint;
        private OosComplaintDecisionType decision;
        /// <summary>
        /// Violations and Prescription are plain flags that default to false; nothing in this class
        /// ties them to the prescription number or the file lists.
        /// </summary>
        private bool violations;
        private bool prescription;
        private OosComplaintFile printForm;

        /// <summary>
        /// Neither list has a setter, so callers can read and fill the lists but cannot replace
        /// them.
        /// </summary>
        private ChildList decisionFiles;
        private ChildList prescriptionFiles;

        #endregion
        #region Properties

        /// <summary>
        /// The initializer adds no paths, so the returned collection holds only what
        /// BaseObject.AllBaseAttributes holds and none of this type's own properties.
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

        public string Number
        {
            get { return number; }
            set { number = value; }
        }

        public string PrescritpionNumber
        {
            get { return prescritpionNumber; }
            set { prescritpionNumber = value; }
        }

        public int Version
        {
            get { return version; }
            set { version = value; }
        }

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        public OosComplaint Complaint
        {
            get { return complaint; }
            set { complaint = value; }
        }

        public OosComplaintDecisionType Decision
        {
            get { return decision; }
            set { decision = value; }
        }

        public bool Violations
        {
            get { return violations; }
            set { violations = value; }
        }

        public bool Prescription
        {
            get { return prescription; }
            set { prescription = value; }
        }

        public OosComplaintFile PrintForm
        {
            get { return printForm; }
            set { printForm = value; }
        }

        public ChildList DecisionFiles
        {
            get { return decisionFiles; }
        }

        public ChildList PrescriptionFiles
        {
            get { return prescriptionFiles; }
        }

        #endregion
    }
}
