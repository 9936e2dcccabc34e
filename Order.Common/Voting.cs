namespace Order.Common
{
	/// <summary>Voting of the commission members on a lot participant.</summary>
	public static class Voting
	{
		/// <summary>A member's vote as stored with the member's result (0: not voted).</summary>
		public enum VoteEnum
		{
			Accept = 1,
			Decline = 2
		}
	}
}
