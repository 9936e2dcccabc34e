using System;
using Xunit;

namespace Order.Common.Tests
{
	public class NextNumberTests
	{
		[Fact]
		public void DefaultProcessor_GetNextNumber_AsksTheDatabaseThroughNextNumberManager()
		{
			// No database is reachable here: the call gets as far as opening its connection.
			var error = Assert.ThrowsAny<Exception>(() => new DefaultProcessor().GetNextNumber(NextNumberManager.sContract));
			Assert.Contains("NextNumberManager.GetNextNumber", error.StackTrace);
		}
	}
}
