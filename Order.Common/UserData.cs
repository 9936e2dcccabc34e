using System;
using System.Xml.Serialization;

namespace Order.Common
{
    [XmlRoot("user_data")]
    public class UserData
    {
        [XmlElement("firstname")]
        public string FirstName { get; set; }

        [XmlElement("midname")]
        public string MiddleName { get; set; }

        [XmlElement("lastname")]
        public string LastName { get; set; }

        [XmlElement("email")]
        public string EMail { get; set; }

        [XmlElement("phone")]
        public string Phone { get; set; }

        public static UserData Create(Participant organization, ParticipantDigitCertificate user)
        {
            var result = new UserData();

            // The full name is read as last, first, middle, in that order. "Ivanov Ivan Petrovich"
            // gives last "Ivanov", first "Ivan", middle "Petrovich"; words past the third are
            // dropped. A certificate without a person's name gives empty names.
            var names = String.IsNullOrWhiteSpace(user.FullName)
                ? new string[0]
                : user.FullName.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            // Missing parts become empty strings, never null, so a single-word name yields only a
            // last name.
            result.FirstName = names.Length >= 2 ? names[1] : String.Empty;
            result.MiddleName = names.Length >= 3 ? names[2] : String.Empty;
            result.LastName = names.Length >= 1 ? names[0] : String.Empty;
            result.EMail = user.Email;
            result.Phone = user.MobilePhone;

            return result;
        }
    }
}
