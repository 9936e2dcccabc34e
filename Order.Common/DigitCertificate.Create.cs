namespace Order.Common
{
	public partial class DigitCertificate
	{
		/// <summary>
		/// The certificate as a record of type T: itself when it is one, else the stored T with the
		/// same thumbprint, else a new, unsaved T with the certificate's data; null for null.
		/// </summary>
		protected static T CreateAs<T>(DigitCertificate certificate) where T : DigitCertificate, new()
		{
			if (certificate == null)
				return null;
			var same = certificate as T;
			if (same != null)
				return same;
			var stored = string.IsNullOrEmpty(certificate.Thumbprint) ? null : LoadObject<T>("Thumbprint", certificate.Thumbprint);
			if (stored != null)
				return stored;
			return new T
			{
				GUID = certificate.GUID,
				LoginName = certificate.LoginName,
				CompanyCode = certificate.CompanyCode,
				IssuerName = certificate.IssuerName,
				SerialNumber = certificate.SerialNumber,
				Thumbprint = certificate.Thumbprint,
				ExpirationDate = certificate.ExpirationDate,
				Issued = certificate.Issued,
				RawData = certificate.RawData,
			};
		}
	}

	public partial class CustomerDigitCertificate
	{
		/// <summary>The platform's certificate record as a customer certificate.</summary>
		public static CustomerDigitCertificate Create(DigitCertificate certificate)
		{
			return CreateAs<CustomerDigitCertificate>(certificate);
		}
	}

	public partial class ParticipantDigitCertificate
	{
		/// <summary>The platform's certificate record as a participant certificate.</summary>
		public static ParticipantDigitCertificate Create(DigitCertificate certificate)
		{
			return CreateAs<ParticipantDigitCertificate>(certificate);
		}
	}
}
