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

        /// <summary>Whose certificate it is (the authentication lookups take the participants' only).</summary>
        public CertificateOwnerType OwnerType
        {
            get { return GetValue<CertificateOwnerType>(DataMoving.DigitCertificate.Fields.OwnerType); }
            set { SetValue(DataMoving.DigitCertificate.Fields.OwnerType, value); }
        }

        public DigitCertificateStatus Status
        {
            get { return GetValue<DigitCertificateStatus>(DataMoving.DigitCertificate.Fields.Status); }
            set { SetValue(DataMoving.DigitCertificate.Fields.Status, value); }
        }

        /// <summary>
        /// A participant's certificate is stored as the participant's; a new one is usable (Signed)
        /// unless a status was given.
        /// </summary>
        protected override void BeforeSave()
        {
            OwnerType = CertificateOwnerType.Participant;
            if (Status == 0)
                Status = DigitCertificateStatus.Signed;
            base.BeforeSave();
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
