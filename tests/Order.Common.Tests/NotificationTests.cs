/*
 * Tests NotificationObject.ExecuteNow for a contract-termination notice. Within its window, the
 * notice is marked executed. A message built from its type is saved with the contract number in
 * the text and sent to the contract's participant and customer. Once past its required date, the
 * notice stays unsent, with no message and no send date.
 */
using System;
using System.Linq;
using ORM.Engine;
using Order.Common.MessageObject.Common.Contract.Factories;
using Xunit;

namespace Order.Common.Tests
{
	public class NotificationTests
	{
		[Fact]
		public void ExecuteNow_SendsContractNoticeMadeByItsType()
		{
			var contract = NewContract("Н-1");
			var notification = new NotificationObject
			{
				Contract = contract,
				Type = MessageFactory.Contract_ContractTerminatedForParticipant,
				StartDate = DateTime.Now,
				RequiredDate = DateTime.Now.AddDays(1)
			};
			notification.Save();

			NotificationObject.ExecuteNow(notification);

			var loaded = BaseObject.LoadObject<NotificationObject>(notification.ID);
			Assert.True(loaded.IsExecuted);
			Assert.NotNull(loaded.MessageSendDate);
			var message = BaseObject.LoadObject<Message>(loaded.ActionMessage.ID);
			Assert.Equal("Контракт расторгнут", message.Theme);
			Assert.Contains("Н-1", message.MessageText);
			var receivers = new MessageSend().FindObjects(Criterion.Create("Message", message)).Cast<MessageSend>().ToList();
			// Receivers come back as the participant and then the customer, and each send carries
			// exactly one of the two.
			Assert.Equal(new BaseObject[] { contract.Participant, contract.Customer },
				receivers.Select(r => (BaseObject)r.Participant ?? r.Customer));
		}

		[Fact]
		public void ExecuteNow_LeavesNoticePastItsRequiredDateUnsent()
		{
			var notification = new NotificationObject
			{
				Contract = NewContract("Н-2"),
				Type = MessageFactory.Contract_ContractTerminatedForParticipant,
				StartDate = DateTime.Now.AddDays(-2),
				RequiredDate = DateTime.Now.AddDays(-1)
			};
			notification.Save();

			NotificationObject.ExecuteNow(notification);

			// The state is read from the same instance, not reloaded, and it stays untouched.
			Assert.False(notification.IsExecuted);
			Assert.Null(notification.ActionMessage);
			Assert.Null(notification.MessageSendDate);
		}

		private static Contract NewContract(string number)
		{
			var participant = new Participant { Name = "ООО Поставщик " + number };
			participant.Save();
			var customer = new Customer { Name = "Заказчик " + number };
			customer.Save();
			// The contract itself is not saved here, unlike its participant and customer.
			return new Contract { ContractNumber = number, Participant = participant, Customer = customer };
		}
	}
}
