using System.Linq;
using ORM.Engine;
using Xunit;

namespace Order.Common.Tests
{
	public class FModelQueryTests
	{
		private sealed class EtpTable : FModelTable<Etp>
		{
			public readonly FModelAttribute fCode = new FModelAttribute("fCode", "Code");
			public readonly FModelAttribute fName = new FModelAttribute("fName", "Name");
		}

		private static Etp Node(string left, string right)
		{
			var etp = new Etp();
			etp.SetRaw("kod_l", left);
			etp.SetRaw("kod_r", right);
			etp.Save();
			return etp;
		}

		[Fact]
		public void RangeQuery_SelectsTheRowsWhoseBoundsEncloseTheCode()
		{
			var root = Node("Q01", "Q99");
			var branch = Node("Q10", "Q19");
			Node("Q20", "Q29");
			var code = "Q15";

			var rows = new EtpTable().ToList(M.Q().ANY(row => row.kod_l <= code && row.kod_r >= code));

			Assert.Equal(new[] { root, branch }, rows);
		}

		[Fact]
		public void Attributes_NameTheWrapperProperties()
		{
			Assert.Equal(new[] { "Code", "Name" }, new EtpTable().Attributes().Select(p => p.Name));
		}
	}
}
