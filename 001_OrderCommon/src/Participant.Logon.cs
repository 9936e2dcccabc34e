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
				return ObjectStore.All(typeof(LogonParticipantDigitCertificate)).Cast<LogonParticipantDigitCertificate>()
					.Where(l => l.IsSuccessful && l.ParticipantDigitCertificate != null && l.ParticipantDigitCertificate.Participant == this)
					.OrderByDescending(l => l.LogonDate)
					.FirstOrDefault();
			}
		}
	}
}
