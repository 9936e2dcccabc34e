// Stands in for the platform's protection of stored secrets (ZENTANO.Common.Services.Security.KeyValueXmlSecurity):
// values are encrypted with the data protection of the current user.
using System.Security.Cryptography;
using System.Text;

namespace ZENTANO.Common.Services.Security
{
	public class KeyValueXmlSecurity
	{
		private static readonly byte[] Entropy = Encoding.UTF8.GetBytes("KeyValueXmlSecurity");

		public static readonly KeyValueXmlSecurity Instance = new KeyValueXmlSecurity();

		public byte[] Encrypt(byte[] data)
		{
			return ProtectedData.Protect(data, Entropy, DataProtectionScope.CurrentUser);
		}

		public byte[] Decrypt(byte[] data)
		{
			return ProtectedData.Unprotect(data, Entropy, DataProtectionScope.CurrentUser);
		}
	}
}
