using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Вход участника по сертификату: сертификат, успешность, время и сообщение; для сертификата
    /// по умолчанию — ссылка на запись регистратора о входе.
    /// </summary>
    [Serializable]
    public class LogonParticipantDigitCertificate : BaseObject
    {
        public LogonParticipantDigitCertificate()
        {
        }

        public LogonParticipantDigitCertificate(ParticipantDigitCertificate participantDigitCertificate, bool isSuccessful, DateTime logonDate, string message)
        {
            ParticipantDigitCertificate = participantDigitCertificate;
            IsSuccessful = isSuccessful;
            LogonDate = logonDate;
            Message = message;
        }

        public int ID { get; set; }

        public ParticipantDigitCertificate ParticipantDigitCertificate { get; set; }

        public bool IsSuccessful { get; set; }

        public DateTime LogonDate { get; set; }

        public string Message { get; set; }

        public RegistratorHistory RegistratorHistory { get; set; }

        /// <summary>Сертификат, по которому выполнен вход.</summary>
        public DigitCertificate DigitCertificate
        {
            get { return ParticipantDigitCertificate; }
        }
    }
}
