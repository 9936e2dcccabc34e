/*
 * Checks the BCrypt helper in three ways. It hashes with a fixed salt and compares the result to a
 * fixed expected string. It round-trips a Cyrillic password through a cost-4 hash. It pins down
 * that Verify rejects a wrong password and throws SaltParseException on a "$2b$" prefix.
 */
using Order.Common.Utils;
using Xunit;

namespace Order.Common.Tests
{
	public class BCryptTests
	{
		[Fact]
		public void HashPassword_GivesTheKnownHash_AndVerifyAcceptsIt()
		{
			string hash = BCrypt.HashPassword("U*U", "$2a$05$CCCCCCCCCCCCCCCCCCCCC.");
			Assert.Equal("$2a$05$CCCCCCCCCCCCCCCCCCCCC.E5YPO9kmyuRGyh0XouQYb4YMJKvyOeW", hash);

			// HashString picks its own salt, so only the "$2a$04$" prefix is fixed, and the result
			// is checked through Verify instead of by value.
			string stored = BCrypt.HashString("пароль", 4);
			Assert.StartsWith("$2a$04$", stored);
			Assert.True(BCrypt.Verify("пароль", stored));
		}

		[Fact]
		public void Verify_RefusesAWrongPassword()
		{
			Assert.False(BCrypt.Verify("U*V", "$2a$05$CCCCCCCCCCCCCCCCCCCCC.E5YPO9kmyuRGyh0XouQYb4YMJKvyOeW"));
		}

		[Fact]
		public void Verify_RefusesAMalformedSalt()
		{
			Assert.Throws<SaltParseException>(() => BCrypt.Verify("U*U", "$2b$05$CCCCCCCCCCCCCCCCCCCCC.E5YPO9kmyuRGyh0XouQYb4YMJKvyOeW"));
		}
	}
}
