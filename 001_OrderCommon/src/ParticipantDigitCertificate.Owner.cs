using System;
using System.Security.Cryptography.X509Certificates;
using Order.Common.Types;

namespace Order.Common
{
    /// <summary>
    /// The participant's certificate: its owner, whether it is the participant's default one, its
    /// version mark, and the X509 certificate itself.
    /// </summary>
    public partial class ParticipantDigitCertificate
    {
        public Participant Participant
        {
            get { return GetValue<Participant>(DataMoving.DigitCertificate.Fields.Participant); }
            set { SetValue(DataMoving.DigitCertificate.Fields.Participant, value); }
        }

        /// <summary>The participant's default certificate (the one its logons are linked to).</summary>
        public bool IsDefault
        {
            get { return GetValue<bool>("IsDefault"); }
            set { SetValue("IsDefault", value); }
        }

        /// <summary>The version of the certificate requirements the certificate was checked against.</summary>
        public int VerInfo
        {
            get { return GetValue<int>("VerInfo"); }
            set { SetValue("VerInfo", value); }
        }

        public string CertFio => FIO;

        public string CertKpp => KPP;

        public string CertNubmer => SerialNumber;

        public string FullName => FIO;

        public string Email => EMail;

        public string MobilePhone => Phone;

        /// <summary>The certificate as stored with the record; null when none is stored.</summary>
        public X509Certificate2 GetParticipantCertificate()
        {
            var raw = RawData;
            return raw == null || raw.Length == 0 ? null : new X509Certificate2(raw);
        }

        /// <summary>The certificate of this thumbprint from the certificate store; null when it is not there.</summary>
        public X509Certificate2 GetParticipantCertificateFromStore()
        {
            return FindCertificateInStore();
        }
    }
}
