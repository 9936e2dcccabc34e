namespace Order.Common
{
	// The names the participant logon code reads the participant's identifiers by.
	public partial class Participant
	{
		public int Id => ID;

		public string Inn => INN;

		public string Ogrn => OGRN;
	}
}
