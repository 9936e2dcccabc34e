namespace Order.Common
{
	public partial class CommissionResult
	{
		/// <summary>
		/// The result a member's row starts with: no named vote, no vote given and no absence recorded, and no
		/// decision named either (an empty result row, or the starting "Формирование").
		/// </summary>
		public bool IsDefaultResult
		{
			get { return _vote == null && Vote == 0 && IsAbsent == null && (string.IsNullOrEmpty(Name) || ID == Формирование.ID); }
		}
	}
}
