/*
 * Extends DocumentFile with back-references that attach a file to complaint-related owners: a
 * complaint, a decision, a cancellation, a check result, a decree, a return or a check-result
 * cancellation. Each property only reads or writes its own field.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    [Serializable]
    public class OosComplaintFile : DocumentFile
    {
        #region Fields

        private OosComplaint complaint;
        private OosComplaintDecision decision;
        /// <summary>
        /// This field shares its type with decision, but the two are distinct fields, so one file
        /// can point at a decision through either or both of them.
        /// </summary>
        private OosComplaintDecision prescription;
        private OosComplaintCancel cancel;
        private OosComplaintCheckResult unplannedCheckResult;
        private OosComplaintCheckResultDecree checkResultDecree;
        /// <summary>
        /// This field is also typed OosComplaint but is separate from complaint, so the same file
        /// can refer to one complaint through complaint and another through complaintReturn.
        /// </summary>
        private OosComplaint complaintReturn;
        private OosComplaintCheckResultCancel checkResultCancel;

        #endregion
        #region Properties

        /// <summary>
        /// This adds no paths of its own, so the result holds exactly what
        /// DocumentFile.AllBaseAttributes holds, wrapped in a new collection.
        /// </summary>
        public static new PathsCollection AllBaseAttributes
        {
            get { return new PathsCollection(DocumentFile.AllBaseAttributes) {}; }
        }

        public OosComplaint Complaint
        {
            get { return complaint; }
            set { complaint = value; }
        }

        public OosComplaintDecision Decision
        {
            get { return decision; }
            set { decision = value; }
        }

        public OosComplaintDecision Prescription
        {
            get { return prescription; }
            set { prescription = value; }
        }

        public OosComplaintCancel Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        public OosComplaintCheckResult UnplannedCheckResult
        {
            get { return unplannedCheckResult; }
            set { unplannedCheckResult = value; }
        }

        public OosComplaintCheckResultDecree CheckResultDecree
        {
            get { return checkResultDecree; }
            set { checkResultDecree = value; }
        }

        public OosComplaint ComplaintReturn
        {
            get { return complaintReturn; }
            set { complaintReturn = value; }
        }

        public OosComplaintCheckResultCancel CheckResultCancel
        {
            get { return checkResultCancel; }
            set { checkResultCancel = value; }
        }

        #endregion
    }
}
