using System.Collections.Generic;
using System.Linq;
using ORM.Engine;
using Xunit;

namespace Order.Common.Tests
{
	public class ParticipantAndCustomerTests
	{
		[Fact]
		public void AttributeSets_CompareByTopLevelNamesOnly()
		{
			var loaded = new PathsCollection("ID", "Name");
			loaded.AddPath(new Path("Customer"), new PathsCollection("INN"));
			var same = new PathsCollection("Customer", "Name", "ID");

			Assert.True(AttributeHelper.CompareAttributeAliasesShallow(loaded, same));
			Assert.False(AttributeHelper.CompareAttributeAliasesShallow(loaded, new PathsCollection("ID", "Name")));
			Assert.False(AttributeHelper.CompareAttributeAliasesShallow(loaded, null));
		}

		[Fact]
		public void PlatformsOfSubsystems_KeepTheirRegistrationOrder()
		{
			var first = new EtpSite { OkidsSubsystem = 15 };
			var other = new EtpSite { OkidsSubsystem = 20 };
			var second = new EtpSite { OkidsSubsystem = 10 };
			lock (OrderManager.Etps)
				OrderManager.Etps.AddRange(new[] { first, other, second });
			try
			{
				var found = OrderManager.GetEtpCollectionByOkidsSubsystem(new List<int> { 10, 15, 35 });
				Assert.Equal(new[] { first, second }, found.Where(e => e == first || e == second || e == other));
			}
			finally
			{
				lock (OrderManager.Etps)
					OrderManager.Etps.RemoveAll(e => e == first || e == other || e == second);
			}
		}
	}
}
