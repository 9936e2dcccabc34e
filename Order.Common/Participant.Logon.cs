using System.Collections;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	public partial class Participant
	{
		/// <summary>
		/// The participant's last successful logon by certificate (null when there is none).
		/// </summary>
		public LogonParticipantDigitCertificate LogonParticipantDigitCertificate
		{
			get
			{
				return SearchByAttributes<LogonParticipantDigitCertificate>(new Hashtable { { "IsSuccessful", true }, { "ParticipantDigitCertificate.Participant", this } })
					.OrderByDescending(l => l.LogonDate)
					.FirstOrDefault();
			}
		}
	}
}
