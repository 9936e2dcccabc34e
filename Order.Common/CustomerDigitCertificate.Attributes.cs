/*
 * Describes a customer certificate for queries. ProtocolDocumentTemplates holds the protocol
 * document templates loaded with the certificate and starts as an empty list rather than null. Two
 * static classes hold PathCharacteristic fields, each built from a single attribute-name string.
 * Alias holds only ID, for a query that selects the certificate under its alias. Attributes names
 * the entity's stored attributes. No field in either class passes a second argument linking it to
 * another type's attribute set.
 */
using System.Collections.Generic;

namespace Order.Common
{
    public partial class CustomerDigitCertificate
    {
        /// <summary>
        ///     Документы для протоколов, загруженные вместе с сертификатом
        /// </summary>
        public List<CustomerDigitCertificateDocumentTemplate> ProtocolDocumentTemplates { get; set; } = new List<CustomerDigitCertificateDocumentTemplate>();

        /// <summary>
        ///     Атрибуты сущности в запросе, где сертификат выбран под своим псевдонимом
        /// </summary>
        public static class Alias
        {
            /// <summary>
            /// Carries the same name "ID" as Attributes.ID; the two fields differ only in the class
            /// that holds them.
            /// </summary>
            public static readonly PathCharacteristic ID = new PathCharacteristic("ID");
        }

        /// <summary>
        ///     Атрибуты сущности
        /// </summary>
        public static class Attributes
        {
            /// <summary>
            /// In every field below, the field name and the string passed to PathCharacteristic are
            /// spelled the same, so renaming one without the other splits the C# name from the
            /// attribute it names.
            /// </summary>
            public static readonly PathCharacteristic ID = new PathCharacteristic("ID");
            public static readonly PathCharacteristic GUID = new PathCharacteristic("GUID");
            public static readonly PathCharacteristic FIO = new PathCharacteristic("FIO");
            public static readonly PathCharacteristic CompanyName = new PathCharacteristic("CompanyName");
            public static readonly PathCharacteristic INN = new PathCharacteristic("INN");
            public static readonly PathCharacteristic KPP = new PathCharacteristic("KPP");
            public static readonly PathCharacteristic LoginName = new PathCharacteristic("LoginName");
            public static readonly PathCharacteristic EMail = new PathCharacteristic("EMail");
            public static readonly PathCharacteristic CompanyCode = new PathCharacteristic("CompanyCode");
            public static readonly PathCharacteristic OrganizationType = new PathCharacteristic("OrganizationType");
            public static readonly PathCharacteristic City = new PathCharacteristic("City");
            public static readonly PathCharacteristic FTP_Login = new PathCharacteristic("FTP_Login");
            public static readonly PathCharacteristic FTP_Password = new PathCharacteristic("FTP_Password");
            /// <summary>
            /// Only names are held here: nothing in a field records the attribute's type, so a date
            /// attribute and a string attribute are built the same way.
            /// </summary>
            public static readonly PathCharacteristic CreateDate = new PathCharacteristic("CreateDate");
            public static readonly PathCharacteristic LastModified = new PathCharacteristic("LastModified");
            public static readonly PathCharacteristic CreatorLogin = new PathCharacteristic("CreatorLogin");
            public static readonly PathCharacteristic DeletorLogin = new PathCharacteristic("DeletorLogin");
            public static readonly PathCharacteristic DeleteDate = new PathCharacteristic("DeleteDate");
            public static readonly PathCharacteristic OperationID = new PathCharacteristic("OperationID");
            /// <summary>
            /// Built from the name alone, unlike
            /// CustomerDigitCertificateDocumentTemplate.Attributes.CustomerDigitCertificate, which
            /// also passes a function returning the linked type's AllBaseAttributes.
            /// </summary>
            public static readonly PathCharacteristic DigitCertificate = new PathCharacteristic("DigitCertificate");
            public static readonly PathCharacteristic Comment = new PathCharacteristic("Comment");
            public static readonly PathCharacteristic Signature = new PathCharacteristic("Signature");
            public static readonly PathCharacteristic IsResponsiblePerson = new PathCharacteristic("IsResponsiblePerson");
            public static readonly PathCharacteristic CustomerID = new PathCharacteristic("CustomerID");
            public static readonly PathCharacteristic IsDisplayAllAuctions = new PathCharacteristic("IsDisplayAllAuctions");
            public static readonly PathCharacteristic PostalCode = new PathCharacteristic("PostalCode");
            public static readonly PathCharacteristic StateNameOrID = new PathCharacteristic("StateNameOrID");
            public static readonly PathCharacteristic KladrCode = new PathCharacteristic("KladrCode");
            public static readonly PathCharacteristic StreetHouse = new PathCharacteristic("StreetHouse");
            public static readonly PathCharacteristic PlaceCode = new PathCharacteristic("PlaceCode");
            public static readonly PathCharacteristic PlaceName = new PathCharacteristic("PlaceName");
            public static readonly PathCharacteristic CustomerRole = new PathCharacteristic("CustomerRole");
            public static readonly PathCharacteristic Post = new PathCharacteristic("Post");
            public static readonly PathCharacteristic Phone = new PathCharacteristic("Phone");
            public static readonly PathCharacteristic WarrantExpirationDate = new PathCharacteristic("WarrantExpirationDate");
            public static readonly PathCharacteristic AdditionalInformation = new PathCharacteristic("AdditionalInformation");
            public static readonly PathCharacteristic IsHighlightingLotParticipantsFromTheSameRegionRequired = new PathCharacteristic("IsHighlightingLotParticipantsFromTheSameRegionRequired");
            /// <summary>
            /// Like every field here, this is static readonly: each PathCharacteristic is created
            /// once, when the Attributes class is initialized, and the same instance is handed to
            /// every caller.
            /// </summary>
            public static readonly PathCharacteristic AllowToSeeSubordinateCustomerReductions = new PathCharacteristic("AllowToSeeSubordinateCustomerReductions");
        }
    }
}
