namespace Order.Common
{
    public partial class Complaint
    {
        /// <summary>
        /// Copies the names shown on a card from its parent card: the complainant, the subject of the complaint
        /// and the supervisory authority.
        /// </summary>
        public void FillNamesFromParent(Complaint parent)
        {
            ComplainantName = parent.ComplainantName;
            SubjectOfComplaintsName = parent.SubjectOfComplaintsName;
            SupervisoryAuthorityName = parent.SupervisoryAuthorityName;
        }
    }
}
