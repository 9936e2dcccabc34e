/*
 * Describes a firm as an XML firm_data element for XmlSerializer, with each property mapped to a
 * named child element; Create builds one from a participant for the registration payload.
 */
using System.Xml.Serialization;

namespace Order.Common
{
    [XmlRoot("firm_data")]
    public class FirmData
    {
        [XmlElement("id")]
        public int Id { get; set; }

        [XmlElement("is_foreign")]
        public bool IsForeign { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("inn")]
        public string Inn { get; set; }

        [XmlElement("ogrn")]
        public string Ogrn { get; set; }

        [XmlElement("kpp")]
        public string Kpp { get; set; }

        [XmlElement("bank_name")]
        public string BankName { get; set; }

        [XmlElement("bik")]
        public string Bik { get; set; }

        [XmlElement("c_account")]
        public string CAccount { get; set; }

        [XmlElement("r_account")]
        public string RAccount { get; set; }

        [XmlElement("bank_details")]
        public string BankDetails { get; set; }

        /// <summary>
        /// Copies only the organization's INN and name; every other property keeps its default, so
        /// XmlSerializer writes id as 0 and is_foreign as false and leaves out the null string
        /// elements.
        /// </summary>
        public static FirmData Create(Participant organization, ParticipantDigitCertificate user)
        {
            FirmData data = new FirmData();

            data.Inn = organization.INN;
            data.Name = organization.Name;

            return data;
        }
    }
}
