using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace Order.Common
{
	/// <summary>
	/// Information on the signature certificate of the current user, customer or participant.
	/// </summary>
	public class CertificateInfo
	{
		public CertificateInfo(X509Certificate2 certificate)
		{
			Oids = certificate.Extensions.OfType<X509EnhancedKeyUsageExtension>()
				.SelectMany(usage => usage.EnhancedKeyUsages.Cast<System.Security.Cryptography.Oid>())
				.Select(oid => oid.Value)
				.ToArray();
		}

		/// <summary>The OIDs of the certificate's enhanced key usages (the roles it grants, CertificateOid).</summary>
		public string[] Oids { get; private set; }

		public bool HasOid(string oid)
		{
			return oid != null && Oids.Contains(oid);
		}

		/// <summary>The information of a stored certificate; null when it holds no certificate.</summary>
		public static CertificateInfo Create(DigitCertificate certificate)
		{
			var raw = certificate == null ? null : certificate.RawData;
			return raw == null || raw.Length == 0 ? null : new CertificateInfo(new X509Certificate2(raw));
		}
	}
}
