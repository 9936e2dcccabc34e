/*
 * Round-trips data through DataProtectionUtility using settings from the configuration section. It
 * covers encrypt-and-sign of raw bytes, serialize-encrypt-sign of an object, signing a slice of a
 * buffer, and a tampered message that must be refused.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Text;
using Xunit;

namespace Order.Common.Tests
{
	public class DataProtectionTests
	{
		private static DataProtectionSection Section()
		{
			// The section comes from the test assembly's own configuration file (app.config).
			return (DataProtectionSection)ConfigurationManager.GetSection("skrin/dataProtection");
		}

		[Fact]
		public void EncryptSign_RoundTripsBytesAndObjects()
		{
			DataProtectionSection section = Section();
			byte[] data = Encoding.UTF8.GetBytes("заявка 42");

			byte[] protectedData = DataProtectionUtility.EncryptSign(section, data);
			// The input is 15 bytes of UTF-8 text, and the protected result is fixed here at
			// exactly 64 bytes.
			Assert.Equal(16 + 16 + 32, protectedData.Length);
			Assert.Equal(data, DataProtectionUtility.VerifyDecrypt(section, protectedData));

			var obj = new Dictionary<string, object> { ["LotId"] = 7, ["Name"] = "Лот" };
			var back = DataProtectionUtility.VerifyDecryptDeserialize<Dictionary<string, object>>(section,
				DataProtectionUtility.SerializeEncryptSign(section, obj));
			Assert.Equal(7, back["LotId"]);
			Assert.Equal("Лот", back["Name"]);

			// A signed part of a buffer verifies as that part.
			Assert.Equal(new byte[] { 2, 3 }, DataProtectionUtility.Verify(section, DataProtectionUtility.Sign(section, new byte[] { 1, 2, 3, 4 }, 1, 2)));
		}

		[Fact]
		public void VerifyDecrypt_RefusesATamperedMessage()
		{
			DataProtectionSection section = Section();
			byte[] protectedData = DataProtectionUtility.EncryptSign(section, Encoding.UTF8.GetBytes("сумма 100"));
			// Flipping the lowest bit of one byte inside the protected data makes VerifyDecrypt
			// return null rather than throw.
			protectedData[20] ^= 1;

			Assert.Null(DataProtectionUtility.VerifyDecrypt(section, protectedData));
		}
	}
}
