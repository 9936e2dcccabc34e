namespace Order.Common
{
	/// <summary>The kinds of a procedure's participant by the code of their ParticipantType.</summary>
	public static class ReductionParticipant
	{
		public const int Legal = 1;
		public const int Entrepreneur = 2;
		public const int Person = 3;
	}
}
