namespace Order.Common
{
    using System;
    using System.Xml.Serialization;

    using ZENTANO.Billing.Common.Extensions;
    using ZENTANO.Common.Region.GeoIdentification;

    /// <summary>
    /// Определяет данные адреса для получения кода налогового органа.
    /// </summary>
    [XmlRoot("address_data")]
    public class AddressData
    {
        /// <summary>
        /// Получает или задает код страны.
        /// </summary>
        [XmlElement("country_id")]
        public int CountryId { get; set; }

        /// <summary>
        /// Получает или задает код региона.
        /// </summary>
        [XmlElement("region_id")]
        public string RegionId { get; set; }

        /// <summary>
        /// Получает или задает полный адрес.
        /// </summary>
        [XmlElement("address")]
        public string Address { get; set; }

        /// <summary>
        /// Получает или задает код ОКАТО.
        /// </summary>
        [XmlElement("okato")]
        public string Okato { get; set; }

        /// <summary>
        /// Получает или задает название страны.
        /// </summary>
        [XmlElement("country")]
        public string Country { get; set; }

        /// <summary>
        /// Получает или задает название региона.
        /// </summary>
        [XmlElement("region_name")]
        public string RegionName { get; set; }

        /// <summary>
        /// Получает или задает город.
        /// </summary>
        [XmlElement("city")]
        public string City { get; set; }

        /// <summary>
        /// Получает или задает населенный пункт.
        /// </summary>
        [XmlElement("populated_locality")]
        public string PopulatedLocality { get; set; }

        /// <summary>
        /// Получает или задает улицу.
        /// </summary>
        [XmlElement("street")]
        public string Street { get; set; }

        /// <summary>
        /// Получает или задает номер дома.
        /// </summary>
        [XmlElement("house")]
        public string House { get; set; }

        /// <summary>
        /// Получает или задает номер офиса.
        /// </summary>
        [XmlElement("office")]
        public string Office { get; set; }

        /// <summary>
        /// Получает или задает индекс.
        /// </summary>
        [XmlElement("index")]
        public string Index { get; set; }

        /// <summary>
        ///  Получает или задает улицу КЛАДР.
        /// </summary>
        [XmlElement("kladr_street")]
        public string KLADRStreet { get; set; }

        /// <summary>
        /// Создает данные адреса для получения кода налогового органа.
        /// </summary>
        /// <param name="organization">Юридическое лицо (ИП).</param>
        /// <param name="user">Сертификат ключа подписи участника.</param>
        /// <returns>Данные адреса для получения кода налогового органа.</returns>
        public static AddressData Create(Participant organization, ParticipantDigitCertificate user)
        {
            // The organization's address as stored; the country code is numeric (0 when not given).
            // An organization without an address gives no address data.
            var address = organization.Address;
            if (address == null)
                return null;
            int countryId;
            int.TryParse(address.CountryCode, out countryId);
            return new AddressData
            {
                CountryId = countryId,
                RegionId = address.KladrCodeRegionRF,
                Address = address.FullAddress,
                Okato = address.OKATO,
                Country = address.Country,
                RegionName = address.RegionRF,
                City = address.City,
                PopulatedLocality = address.PopulatedLocality,
                Street = address.Street,
                House = address.Home,
                Office = address.Office,
                Index = address.PostIndex,
                KLADRStreet = address.KladrCodeStreet,
            };
        }
    }
}
