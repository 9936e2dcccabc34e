/*
 * Tests persistence through the ORM. An account without a platform is refused and not stored.
 * Saved entities are read back as the same instances by ID, by criterion, by query string and
 * through child lists. Platforms decide transfer admissions and blank creation from stored
 * admission records.
 */
using System;
using System.Linq;
using ORM.Engine;
using Xunit;

namespace Order.Common.Tests
{
	public class EntityPersistenceTests
	{
		[Fact]
		public void Account_WithoutPlatform_IsRefused()
		{
			var participant = new Participant { Name = "ООО Лютик" };
			participant.Save();
			var account = new Account { Participant = participant };
			// The refused save throws a plain Exception and leaves nothing loadable under the
			// account's ID.
			Assert.Throws<Exception>(() => account.Save());
			Assert.Null(BaseObject.LoadObject<Account>(account.ID));
		}

		[Fact]
		public void Participant_WithAccountsAndTransaction_SavedAndReadBackByIdPathAndChildList()
		{
			var etp = new Etp { Name = "Площадка", Code = "RTS" };
			etp.Save();
			var participant = new Participant { Name = "ООО Ромашка", INN = "7701000001" };
			participant.Save();
			var first = new Account { Participant = participant, Etp = etp };
			var second = new Account { Participant = participant, Etp = etp };
			first.Save();
			second.Save();
			// Account numbers begin with the platform's code and a fixed prefix, and two accounts
			// of one participant get different numbers.
			Assert.StartsWith("RTS!ЮР/ДГ/ОФ/", second.Number);
			Assert.NotEqual(first.Number, second.Number);
			var transaction = new AccountTransaction { Account = first, Sum = 1500m, Comment = "Пополнение" };
			transaction.Save();

			Assert.NotEqual(0, participant.ID);
			Assert.Same(first, BaseObject.LoadObject<Account>(first.ID));
			Assert.Equal("ООО Ромашка", BaseObject.LoadObject<Participant>(participant.ID).Name);

			// Both the criterion and the query string return objects in save order. The string
			// form accepts equality joined by AND, including a path through Participant. LIKE
			// throws NotSupportedException.
			Assert.Equal(new[] { first, second }, new Account().FindObjects(Criterion.Equal("Participant.ID", participant.ID)));
			Assert.Equal(new[] { second }, new Account().FindObjects("Participant.INN = '7701000001' AND Number = '" + second.Number + "'"));
			Assert.Throws<NotSupportedException>(() => new Account().FindObjects("Number LIKE 'RTS%'"));

			Assert.Equal(new BaseObject[] { first, second }, participant.Accounts.Cast<BaseObject>());
			Assert.Equal(new BaseObject[] { transaction }, first.AccountTransactions.Cast<BaseObject>());
			Assert.Empty(second.AccountTransactions.Cast<BaseObject>());

			// Deleting removes the transaction from storage and from the account's child list.
			transaction.Delete();
			Assert.Null(BaseObject.LoadObject<AccountTransaction>(transaction.ID));
			Assert.Empty(first.AccountTransactions.Cast<BaseObject>());
		}

		[Fact]
		public void Etp_TransferAdmissions_DecideBlanksAndAdmittedSources()
		{
			var source = new Etp { Name = "Отправитель" };
			var destination = new Etp { Name = "Получатель", EnableFinancialServices = true };
			var other = new Etp { Name = "Другая" };
			source.Save();
			destination.Save();
			other.Save();
			// With financial services enabled but no admission stored, a blank still cannot be
			// created; saving one admission from source to destination allows it.
			Assert.False(destination.CanCreateBlank());

			new EtpMoneyTransferAdmission { SourceEtp = source, DestinationEtp = destination }.Save();

			Assert.True(destination.CanCreateBlank());
			Assert.True(destination.IsTransferAdmittedFromEtp(BaseObject.LoadObject<Etp>(source.ID)));
			Assert.False(destination.IsTransferAdmittedFromEtp(other));
			// The admission appears in the source's list of destinations and not in its list of
			// sources.
			Assert.Equal(1, source.TransferAdmissionsToDestinationEtps.Count);
			Assert.Equal(0, source.TransferAdmissionsFromSourceEtps.Count);
		}
	}
}
