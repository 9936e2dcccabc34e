/*
 * Checks that full-name parsing trims and collapses extra spaces into three parts, and that a
 * two-part name still succeeds with the middle name left null.
 */
using Order.Common.Utils;
using Xunit;

namespace Order.Common.Tests
{
	public class TextUtilsTests
	{
		[Fact]
		public void TryParseFullName_SplitsThreeAndTwoPartNames()
		{
			string last, first, middle;
			Assert.True(TextUtils.TryParseFullName(" Иванов  Иван Иванович ", out last, out first, out middle));
			Assert.Equal(new[] { "Иванов", "Иван", "Иванович" }, new[] { last, first, middle });

			Assert.True(TextUtils.TryParseFullName("Петров Пётр", out last, out first, out middle));
			Assert.Equal(new[] { "Петров", "Пётр", null }, new[] { last, first, middle });
		}
	}
}
