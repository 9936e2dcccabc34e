/*
 * Exercises the customer entity from creation to export. It covers lookup by INN and KPP, the
 * registration workflow and its logged action, and role checks with and without a certificate in
 * scope. It also covers custom parameters stored per customer and per certificate, the XML export,
 * uniqueness checks for INN/KPP and names, and time-zone conversion. Each test creates its own
 * customers and saves them before any lookup.
 */
using System;
using System.Collections;
using System.Linq;
using System.Xml.Linq;
using ORM.Engine;
using Order.Common.Commands.CustomParameterCommands;
using Order.Common.Export;
using Order.Common.Logic;
using Xunit;

namespace Order.Common.Tests
{
	public class CustomerTests
	{
		// A certificate (no private key) whose only key usage is the customer administrator's OID.
		private const string CustomerAdminCertificate =
			"MIICLzCCAZigAwIBAgIUBV7DYNITvvSkOrULNi58aWlEcIcwDQYJKoZIhvcNAQELBQAwHDEaMBgGA1UEAwwRQ3VzdG9tZXIgQWRtaW4gMTYwHhcNMjYxMjEzMTcyMjU4WhcNMzYxMjEwMTcyMjU4WjAcMRowGAYDVQQDDBFDdXN0b21lciBBZG1pbiAxNjCBnzANBgkqhkiG9w0BAQEFAAOBjQAwgYkCgYEAtV4Zrfata1+rW/RY1xfFYMmYNKyJ6O7gK7st3OMGaNg0o1dWPae+AwCxpSrjk/3CVVEjk8QKXFeO/spt1fBTjn/gFraT0AgPyTHOhv4bOI9J/rWQDXs5+bMsoB/TfMHswRzcvLtJ3XLzhyZvvfBmDKN8AuPohyPrDBDWU8VfHNECAwEAAaNuMGwwHQYDVR0OBBYEFCFqgrZORz50fpGw2Snt15bhbthjMB8GA1UdIwQYMBaAFCFqgrZORz50fpGw2Snt15bhbthjMA8GA1UdEwEB/wQFMAMBAf8wGQYDVR0lBBIwEAYOKoUDAz2e1zYBBgMEAQEwDQYJKoZIhvcNAQELBQADgYEABCnZTuGsH9nm+ohRBpHhq3rUVpljPuVrv04buCCP4Cqqz6OcjYrF1dKxPjiE9tjXxISMv2m+H2zmsi5he+UqMz2eESQr2OC8vSdDal7BiMvR0ttNi1VR5y4rf/4O/1uSoCqEMQQG8FoVEoCEqbAvhT/7GqIJ10+a+H41C5+WvaQ=";

		[Fact]
		public void Customer_FoundRegisteredWithRolesParametersAndExport()
		{
			var customer = Customer.CreateCustomer();
			customer.Name = "Школа 16";
			customer.FullName = "Муниципальная школа № 16";
			customer.INN = "7716016016";
			customer.KPP = "771601001";
			customer.CustomerRole = CustomerRole.Заказчик;
			// Saved once before the extra organization role is attached and again after, so the
			// role is stored with the customer.
			customer.Save();
			customer.CustomerOrganizationRoles.Add(new CustomerOrganizationRole { Customer = customer, CustomerRole = CustomerRole.Уполномоченный_орган });
			customer.Save();
			var certificate = new CustomerDigitCertificate { FIO = "Иванов Иван Петрович", LoginName = "ivanov-16", RawData = Convert.FromBase64String(CustomerAdminCertificate) };
			// The certificate is linked to its customer through the field named "Customer" by
			// SetValue rather than through a typed property.
			certificate.SetValue("Customer", customer);
			certificate.Save();

			// Both INN and KPP must match: a different KPP gives null. The match is the very
			// instance that was saved, not a fresh copy.
			var found = Customer.Найти_по_INNKPP("7716016016", "771601001");
			Assert.Same(customer, found);
			Assert.Null(Customer.Найти_по_INNKPP("7716016016", "771699999"));
			// A newly created customer starts in the Формирование registration state.
			Assert.Same(CommonState.Формирование, found.RegistrationState);

			// Sending for registration returns a CustomerAction in state Отправлено_оператору.
			// Registering and saving moves the customer to Утвержден, and that action is then the
			// only one found for the customer.
			var sent = found.Отправлено_регистрацию();
			found.Зарегистрировать();
			found.Save();
			Assert.Same(CommonState.Утвержден, found.RegistrationState);
			Assert.Same(CustomerState.Отправлено_оператору, sent.CustomerState);
			Assert.Equal(new[] { sent }, BaseObject.SearchByAttributes<CustomerAction>(new Hashtable { { "Customer", found } }));

			// IsInRole matches stored roles by name, and an unknown name gives false rather than
			// an error. Without a certificate in scope, the administrator role is false.
			Assert.True(found.IsInRole("Заказчик"));
			Assert.False(found.IsInRole("nonsense-role"));
			Assert.True(Customer.Роль_Заказчик(found));
			Assert.False(Customer.Роль_Специализированная_организация(found));
			Assert.False(Customer.Роль_Администратор(found));
			// Inside CheckRolesMode, the parameterless role checks are judged against this
			// customer and certificate. The certificate's key usage grants the administrator role
			// and the customer role for the customer OID.
			using (new Customer.CheckRolesMode(found, certificate))
			{
				Assert.True(Customer.Роль_Администратор());
				Assert.True(Customer.Роль_Организации(found, CustomerRole.Заказчик, CertificateOid.id_eku_GF05_customer));
				Assert.False(Customer.Роль_Уполномоченный_специалист());
				// The authorized agency is among the stored roles, but the certificate holds no specialist's OID.
				Assert.False(Customer.Роль_Уполномоченный_орган());
			}

			// One command stores two parameters: one keyed by customer ID, one by certificate ID.
			// Each is seen through its own owner only. ShowAll set on the certificate reads as
			// false on the customer.
			new SetCustomParametersCommand(
				CustomParameter.CreateForCustomer(found.ID, CustomParameterName.ShowApplicationsToCustomer, true),
				CustomParameter.CreateForCustomerDigitCertificate(certificate.ID, CustomParameterName.ShowAll, true)).Execute();
			var read = new GetCustomParameterCommand { Selector = CustomParameterSelector.CreateForCustomer(found.ID, CustomParameterName.ShowApplicationsToCustomer) };
			Assert.True(((CustomParameter)read.Execute()).Value);
			Assert.True(found.ShowParticipantRequestsToCustomers);
			Assert.True(certificate.IsDisplayAllAuctions);
			Assert.False(found.GetParameterValue(CustomParameterName.ShowAll));
			// SetParameter writes the same stored value the read command selects, so executing
			// that command object again returns false.
			found.SetParameter(CustomParameterName.ShowApplicationsToCustomer, false);
			Assert.False(((CustomParameter)read.Execute()).Value);

			// The export holds the INN, the organization roles by display name, and one user per
			// certificate. The FIO is split so its first word is the last name and its third the
			// middle name, and the user gets status UserStatus.A.
			var xml = XDocument.Parse(new CustomerAndUsersExporter().Export(found, new[] { certificate })).Root;
			Assert.Equal("7716016016", xml.Element("INN").Value);
			Assert.Equal("Уполномоченный орган", xml.Element("organizationRoles").Element("organizationRole").Element("name").Value);
			var user = xml.Element("users").Elements("user").Single();
			Assert.Equal("Иванов", user.Element("fullName").Element("lastName").Value);
			Assert.Equal("Петрович", user.Element("fullName").Element("middleName").Value);
			Assert.Equal(UserStatus.A, user.Element("status").Value);
		}

		/// <summary>
		/// The INN/KPP check passes for the object that owns the pair and fails for another object
		/// with the same pair. A different KPP is free. The names check fails when another customer
		/// already holds the full name.
		/// </summary>
		[Fact]
		public void Uniqueness_RefusesAnotherCustomerWithTheSameInnAndKpp()
		{
			var first = new Customer { Name = "Больница 16", FullName = "Городская больница № 16", INN = "7716016017", KPP = "771601002" };
			first.Save();
			var second = new Customer { Name = "Поликлиника 16", INN = "7716016017", KPP = "771601002" };

			Assert.True(Customer.Проверка_INNKPP_является_уникальным("7716016017", "771601002", first));
			Assert.False(Customer.Проверка_INNKPP_является_уникальным("7716016017", "771601002", second));
			Assert.True(Customer.Проверка_INNKPP_является_уникальным("7716016017", "771601003", second));
			Assert.False(Customer.Проверка_Names_является_уникальным("Городская больница № 16", "Поликлиника 16", second));
			Assert.True(Customer.Проверка_Names_является_уникальным("Городская больница № 16", "Больница 16", first));
		}

		[Fact]
		public void TimeZone_ConvertsBetweenUtcAndTheCustomersZone()
		{
			// МСК+4 is UTC+7.
			var customer = new Customer { Name = "Заказчик 16 (Красноярск)", TimeZone = TimeZone.ZoneMsk4 };
			// Worked example: 20:30 UTC at UTC+7 is 03:30 local the next day, and converting back
			// gives the original instant. In Moscow time (UTC+3) the same instant is 23:30.
			var utc = new DateTime(2041, 1, 15, 20, 30, 0);

			Assert.Equal(new DateTime(2041, 1, 16, 3, 30, 0), customer.GetLocalDateTime(utc));
			Assert.Equal(utc, customer.GetUTCDateTime(customer.GetLocalDateTime(utc)));
			Assert.Equal(TimeSpan.FromHours(7), customer.CurrentCustomerTimeZone());
			Assert.Equal(new DateTimeOffset(2041, 1, 15, 23, 30, 0, TimeSpan.FromHours(3)), customer.DateToMoscowTimeZone(utc));
			// The next day begins at midnight in Krasnoyarsk, 17:00 UTC.
			Assert.Equal(new DateTime(2041, 1, 16, 17, 0, 0), DateTimeLogic.GetNextDayBeginningDateTime(utc, customer));

			// The new zone applies from the day the zones changed; before it the registered one.
			customer.TimeZone = TimeZone.ZoneMsk;
			// With both zones set, an early date resolves to the registered zone. Conversion of
			// the test instant uses the new one, four hours ahead: 20:30 UTC becomes 00:30 local
			// the next day.
			customer.TimeZoneNew = TimeZone.ZoneMsk1;
			Assert.Same(TimeZone.ZoneMsk, customer.GetTimeZoneForDate(new DateTime(2014, 1, 15)));
			Assert.Equal(new DateTime(2041, 1, 16, 0, 30, 0), customer.GetLocalDateTime(utc));
		}
	}
}
