using System;
using System.Linq;
using ORM.Engine;
using Xunit;

namespace Order.Common.Tests
{
	public class EntityPersistenceTests
	{
		[Fact]
		public void Etp_WithRequisites_SavedAndReadBackByIdCriterionAndChildList()
		{
			var etp = new Etp { Name = "Площадка", Code = "Test" + Guid.NewGuid().ToString("N"), EnableFinancialServices = true };
			etp.Save();
			var hidden = new EtpPaymentRequisites { Etp = etp, Hidden = true, INN = "7701000001" };
			var open = new EtpPaymentRequisites { Etp = etp, INN = "7701000002" };
			hidden.Save();
			open.Save();

			Assert.NotEqual(0, etp.ID);
			Assert.Same(etp, BaseObject.LoadObject<Etp>(etp.ID));
			Assert.Equal("7701000002", BaseObject.LoadObject<EtpPaymentRequisites>(open.ID).INN);

			var byPath = new EtpPaymentRequisites().FindObjects(Criterion.Equal("Etp.ID", etp.ID));
			Assert.Equal(new[] { hidden, open }, byPath);
			Assert.Equal(new[] { open }, new EtpPaymentRequisites().FindObjects("Etp.ID = " + etp.ID + " AND Hidden = 0"));
			Assert.Throws<NotSupportedException>(() => new EtpPaymentRequisites().FindObjects("INN LIKE '77%'"));

			Assert.Equal(new BaseObject[] { hidden, open }, etp.PaymentRequisites.Cast<BaseObject>());
			Assert.Same(open, etp.GetEtpPaymentRequisitesForCreatingBlank());

			open.Delete();
			Assert.Null(BaseObject.LoadObject<EtpPaymentRequisites>(open.ID));
			Assert.Null(etp.GetEtpPaymentRequisitesForCreatingBlank());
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
			Assert.False(destination.CanCreateBlank());

			new EtpMoneyTransferAdmission { SourceEtp = source, DestinationEtp = destination }.Save();

			Assert.True(destination.CanCreateBlank());
			Assert.True(destination.IsTransferAdmittedFromEtp(BaseObject.LoadObject<Etp>(source.ID)));
			Assert.False(destination.IsTransferAdmittedFromEtp(other));
			Assert.Equal(1, source.TransferAdmissionsToDestinationEtps.Count);
			Assert.Equal(0, source.TransferAdmissionsFromSourceEtps.Count);
		}
	}
}
