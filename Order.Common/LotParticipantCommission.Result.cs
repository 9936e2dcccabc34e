namespace Order.Common
{
	public partial class LotParticipantCommission
	{
		/// <summary>The member's verdict (its CommissionResult).</summary>
		public CommissionResult Result
		{
			get { return CommissionResult; }
		}
	}
}
