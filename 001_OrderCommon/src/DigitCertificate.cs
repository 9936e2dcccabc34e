using System;
using System.Security.Cryptography.X509Certificates;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// A user's digital certificate as stored by the platform: the common base of the
	/// participants' and the customers' certificates.
	/// </summary>
	[Serializable]
	public partial class DigitCertificate : BaseObject
	{
		public DigitCertificate()
		{
		}

		/// <summary>A certificate record built from a presented X509 certificate.</summary>
		public DigitCertificate(X509Certificate2 certificate)
		{
			if (certificate == null)
				return;
			SetValue("IssuerName", certificate.Issuer);
			SetValue("SerialNumber", certificate.SerialNumber);
			SetValue("Thumbprint", certificate.Thumbprint);
			SetValue("ExpirationDate", certificate.NotAfter);
			SetValue("Issued", certificate.NotBefore);
			SetValue("RawData", certificate.RawData);
		}

		public int ID
		{
			get { return GetValue<int>("ID"); }
			set { SetValue("ID", value); }
		}
	}
}
