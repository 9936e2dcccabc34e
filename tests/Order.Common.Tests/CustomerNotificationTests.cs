/*
 * Checks what customers send and receive: three-party signing links, invitations from a
 * specialised organisation, change actions, notifications, delegation and a remote configuration
 * parameter. Letters are read back as message texts through MessageSend rows for the receiving
 * customer. Certificates are built self-signed with a chosen usage OID and owned by a customer.
 */
using System;
using System.Collections;
using System.Linq;
using ORM.Engine;
using Stubs.Servers.SignatureValidation;
using Xunit;

namespace Order.Common.Tests
{
	public class CustomerNotificationTests
	{
		[Fact]
		public void ThreePartySigning_LinkedCustomersAreTold()
		{
			var manager = NewCustomer("Финансовый орган 26");
			var customer = NewCustomer("Учреждение 26");
			Assert.False(manager.CheckExistenceCustomersForThreePartySigning());
			new ThreePartySigningContractCustomer { CustomerManager = manager, Customer = customer }.Save();
			Assert.True(manager.CheckExistenceCustomersForThreePartySigning());
			// Only the managing side of a link counts; the linked customer itself has no one to
			// sign for.
			Assert.False(customer.CheckExistenceCustomersForThreePartySigning());

			manager.MessageSendToCustomersThreePartyAdd(customer);
			// Both letters go to the linked customer, and the assertion expects them in the order
			// sent.
			manager.MessageSendToCustomersThreePartyAllowSigning(new Contract { ContractNumber = "К-26", Customer = customer });

			Assert.Equal(new[] { "Финансовый орган 26 включил Учреждение 26 в число заказчиков, контракты которых подписываются с его участием.",
				"Финансовый орган 26 разрешил подписание контракта № К-26." }, Letters(customer));
		}

		[Fact]
		public void SpecializedOrganization_InvitesTheProceduresCustomersAndIsCheckedByItsCertificate()
		{
			var organization = NewCustomer("Спецорганизация 26");
			organization.CustomerRole = CustomerRole.Специализированная_организация;
			var customer = NewCustomer("Заказчик 26");
			var reduction = new Reduction { Number = "0126" };
			reduction.Save();
			new ReductionCustomer { Reduction = reduction, Customer = organization }.Save();
			new ReductionCustomer { Reduction = reduction, Customer = customer }.Save();

			organization.SendInviteForParticipants(reduction);
			// The invitation reaches the other customer of the reduction, not the organisation
			// that sends it.
			Assert.Equal(new[] { "Спецорганизация 26 приглашает Заказчик 26 принять участие в закупке № 0126." }, Letters(customer));
			Assert.Empty(Letters(organization));

			var admin = Certificate(organization, CertificateOid.id_eku_GF05_specializedOrg_admin);
			// Rights pass for the organisation's certificate with the specialised-organisation
			// admin usage. A customer-admin usage fails, and so does a certificate owned by the
			// checking customer.
			Assert.True(customer.Проверка_прав_пользователя_спец_организации(admin));
			Assert.False(customer.Проверка_прав_пользователя_спец_организации(Certificate(organization, CertificateOid.id_eku_GF05_customer_admin)));
			Assert.False(customer.Проверка_прав_пользователя_спец_организации(Certificate(customer, CertificateOid.id_eku_GF05_specializedOrg_admin)));
		}

		[Fact]
		public void Customer_ChangesNotificationsDelegationAndSupervisoryUser()
		{
			var customer = NewCustomer("Заказчик изменений 26");
			customer.Внести_изменения();
			Assert.Equal("Внесение изменений", BaseObject.SearchByAttributes<CustomerAction>(new Hashtable { { "Customer", customer } }).Single().ActionType);

			customer.AddNotification(Message.Создать_письмо((BaseObject)null, "Уведомление 26", "Текст", true));
			customer.Save();
			// ExecuteNow on the saved notification delivers its letter to the customer.
			NotificationObject.ExecuteNow(BaseObject.SearchByAttributes<NotificationObject>(new Hashtable { { "Customer", customer } }).Single());
			Assert.Equal(new[] { "Текст" }, Letters(customer));

			var delegate26 = NewCustomer("Делегат 26");
			var commission = new Commission { Name = "Комиссия 26" };
			commission.Save();
			new CustomerConsiderationDelegation { Customer = customer, CustomerDelegate = delegate26, Commission = commission }.Save();
			Assert.Same(commission, customer.GetDelegateCommission(delegate26));
			// The delegation yields the commission for the delegate, and asking with the customer
			// itself gives null.
			Assert.Null(customer.GetDelegateCommission(customer));

			var info = new CustomerInfo { ID = 5, Name = "Копия", INN = "7700026100", Active = true, CustomerRole = CustomerRole.Заказчик };
			var target = new CustomerInfo { ID = 6 };
			info.CopyTo(target);
			// CopyTo leaves the target's own ID 6 in place, while the name, INN, activity and role
			// come from the source.
			Assert.Equal(new object[] { 6, "Копия", "7700026100", true, CustomerRole.Заказчик }, new object[] { target.ID, target.Name, target.INN, target.Active, target.CustomerRole });

			// Friday: the nearest actions are those due by the end of Monday.
			Assert.Equal(new DateTime(2025, 6, 9, 23, 59, 59), Customer.GetNearestRegulationsActionMaxDateTime(new DateTime(2025, 6, 6, 15, 0, 0)));
		}

		[Fact]
		public void RemoteConfiguration_SupervisoryAuthorityUserFromItsParameter()
		{
			var supervisor = new User { Name = "Проверяющий жалоб", Login = "supervisor-26" };
			supervisor.Save();
			new Value { Name = Value.ParameterName.SupervisoryAuthorityUserId, IntValue = supervisor.ID }.Save();

			// The user's ID is stored as an integer parameter, and RemoteConfiguration reads that
			// ID and loads the same user instance.
			Assert.Equal(supervisor.ID, RemoteConfiguration.SupervisoryAuthorityUserId);
			Assert.Same(supervisor, RemoteConfiguration.SupervisoryAuthorityUser);
		}

		private static Customer NewCustomer(string name)
		{
			// Customers come from CreateCustomer, then are named and saved.
			var customer = Customer.CreateCustomer();
			customer.Name = name;
			customer.Save();
			return customer;
		}

		private static CustomerDigitCertificate Certificate(Customer customer, string oid)
		{
			// The subject is "CN=" plus the customer's name and the usage is the given OID. The
			// owner is set through SetValue rather than a property.
			var certificate = new CustomerDigitCertificate { RawData = SelfSignedCertificate.Create("CN=" + customer.Name, oid).RawData };
			certificate.SetValue("Customer", customer);
			return certificate;
		}

		private static string[] Letters(Customer customer)
		{
			// Texts of all messages sent to the customer, in the order the search returns them.
			return BaseObject.SearchByAttributes<MessageSend>(new Hashtable { { "Customer", customer } }).Select(send => send.Message.MessageText).ToArray();
		}
	}
}
