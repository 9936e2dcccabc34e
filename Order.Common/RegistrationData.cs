/*
 * Builds the registration_data XML payload: Create stamps the current time and a fixed domain,
 * then has FirmData, AddressData and UserData each fill their section from the same participant
 * and certificate.
 */
using System;
using System.Xml.Serialization;

namespace Order.Common
{
    [XmlRoot("registration_data")]
    public class RegistrationData
    {
        [XmlElement("date")]
        public DateTime Date { get; set; }

        [XmlElement("domain")]
        public string Domain { get; set; }

        [XmlElement("firm_data")]
        public FirmData Firm { get; set; }

        [XmlElement("address_data")]
        public AddressData Address { get; set; }

        [XmlElement("user_data")]
        public UserData User { get; set; }

        public static RegistrationData Create(Participant organization, ParticipantDigitCertificate user)
        {
            RegistrationData data = new RegistrationData();
            // DateTime.Now gives local time, so the serialized date carries this machine's UTC
            // offset.
            data.Date = DateTime.Now;
            data.Domain = "dtp_sp";
            data.Firm = FirmData.Create(organization, user);
            data.Address = AddressData.Create(organization, user);
            data.User = UserData.Create(organization, user);

            return data;
        }
    }
}
