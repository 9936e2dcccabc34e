/*
 * Reads Configuration properties from the test host's settings and checks the values they yield:
 * an enum level, a Version, a flag, an empty URL and a true switch.
 */
using System;
using Xunit;

namespace Order.Common.Tests
{
	public class ConfigurationTests
	{
		[Fact]
		public void Configuration_ReadsAppSettings_WithDefaultsForMissingOnes()
		{
			Assert.Equal(PasswordStrength.Medium, Configuration.PasswordStrengthLevel);
			Assert.Equal(new Version(5, 1), Configuration.OosVersion);
			// Only the exact "1" switches this flag on.
			Assert.False(Configuration.SendProtocolEFInvalidationInNoPriceOffers);
			Assert.Equal("", Configuration.TransactionServiceUrl);
			Assert.True(Configuration.FillAbandonedReasonTagInSingleRequestProtocol);
		}
	}
}
