/*
 * Checks that a notification added to one customer power of attorney is listed only under that
 * attorney. The check holds on the in-memory object and on a copy loaded back by ID.
 */
using System.Linq;
using ORM.Engine;
using Xunit;

namespace Order.Common.Tests
{
	public class CustomerPowerAttorneyTests
	{
		[Fact]
		public void Notifications_EachAttorneyListsOnlyItsOwnMessages()
		{
			var first = new CustomerPowerAttorney();
			var second = new CustomerPowerAttorney();
			first.Save();
			second.Save();
			var toFirst = new Message { Text = "Доверенность 1 принята" };
			var toSecond = new Message { Text = "Доверенность 2 отклонена" };

			first.AddNotification(toFirst);
			second.AddNotification(toSecond);

			Assert.Equal(new[] { toFirst }, first.Notifications.Cast<Message>());
			// The second attorney is read back from the store by the ID it got when saved, not
			// taken from the in-memory instance.
			Assert.Equal(new[] { toSecond }, BaseObject.LoadObject<CustomerPowerAttorney>(second.ID).Notifications.Cast<Message>());
		}
	}
}
