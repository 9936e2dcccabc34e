/*
 * Checks that preparing a partner registration sends the participant's firm data, address and
 * certificate user data to a stub registration server. The stub listens at the configured URL for
 * the span of the using block, and the id returned by PrepareRegistration reads back the XML it
 * received.
 */
using System.Configuration;
using System.Linq;
using System.Xml.Linq;
using Stubs.Servers.PartnerRegistration;
using Stubs.Servers.SignatureValidation;
using Xunit;

namespace Order.Common.Tests
{
	public class PartnerRegistrationTests
	{
		[Fact]
		public void PrepareRegistration_SendsTheFirmItsAddressAndTheUser()
		{
			var address = new Address
			{
				CountryCode = "643", Country = "Россия", KladrCodeRegionRF = "7700000000000", RegionRF = "Москва",
				City = "Москва", Street = "Тверская", Home = "7", Office = "35", PostIndex = "125009",
				FullAddress = "125009, Москва, Тверская, 7, 35", OKATO = "45286585000", KladrCodeStreet = "77000000000287700",
			};
			address.Save();
			var participant = new Participant { Name = "ООО Партнер", INN = "7700035001", Address = address };
			participant.Save();
			var certificate = ParticipantDigitCertificate.Create(new DigitCertificate(SelfSignedCertificate.Create("CN=Партнер 35")));
			certificate.Participant = participant;
			certificate.EMail = "partner35@example.org";

			int id;
			string url;
			using (var server = new PartnerRegistrationServer(ConfigurationManager.AppSettings["PartnerRegistrationUrl"]))
			{
				new PartnerParticipantRegistrationHelper().PrepareRegistration(RegistrationData.Create(participant, certificate), out id, out url);

				var data = server.Find(id).Data.Root;
				Assert.EndsWith("?id=" + id, url);
				Assert.Equal("7700035001", data.Element("firm_data").Element("inn").Value);
				var sent = data.Element("address_data");
				// The address elements are expected in a fixed order unlike the initializer's:
				// country code, region code, full address, OKATO, then country, region, city,
				// street, home, office, post index and street code.
				Assert.Equal(new[] { "643", "7700000000000", "125009, Москва, Тверская, 7, 35", "45286585000", "Россия", "Москва", "Москва", "Тверская", "7", "35", "125009", "77000000000287700" },
					sent.Elements().Select(element => element.Value));
				// The e-mail comes from the certificate, while lastname is sent empty for this
				// subject.
				Assert.Equal("", data.Element("user_data").Element("lastname").Value);
				Assert.Equal("partner35@example.org", data.Element("user_data").Element("email").Value);
			}
		}
	}
}
