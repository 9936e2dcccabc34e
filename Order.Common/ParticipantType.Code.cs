namespace Order.Common
{
	public partial class ParticipantType
	{
		/// <summary>The code of the kind: its ID (1 ЮЛ, 2 ИП, 3 ФЛ).</summary>
		public int Code
		{
			get { return ID; }
		}
	}
}
