/*
 * Extends the customer certificate entity with four things: loading its linked document templates,
 * looking up templates by protocol type or by default template type, building an XML export
 * element, and checking head-organization codes on a Reduction.
 * GetCustomerDigitCertificateWithDocumentTemplates fills ProtocolDocumentTemplates, and the two
 * lookup methods only read that list, so they rely on it having been set, for example by that
 * loader. AllBaseAttributes supplies both the column set for the loader's select and the reference
 * set that IsHeadAgencyFor compares a reduction's Source against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Order.Common.Properties;
using ORM.Engine;
using RTS.Web.Utils;
using Rts.Tender.RestApiService.Models.Users;

namespace Order.Common
{
    [Serializable]
    public partial class CustomerDigitCertificate : DigitCertificate
    {
        /// <summary>
        /// GUID goes into a self-closing element through its string form; the xsi and e prefixes
        /// are not declared here, so the enclosing XML must declare them.
        /// </summary>
        public string BuildExportXmlElement()
            => string.Format("<CustomerDigitCertificate CustomerDigitCertificateId=\"{0}\" xsi:type=\"e:GUID\" />",
                GUID);

        public static CustomerDigitCertificate GetCustomerDigitCertificateWithDocumentTemplates(
            int customerDigitCertificateId)
        {
            // This alias names the certificate side of the query and is reused after execution to
            // read the child template rows from the same query.
            var customerDigitCertificateAlias = "customerDigitCertificateAlias";
            // Selects the certificate's base columns plus each linked template's DocumentTemplate
            // columns, left-joined so a certificate with no templates still yields a row, filtered
            // to one ID.
            var query = Query
                .Select(
                    CustomerDigitCertificate.AllBaseAttributes,
                    CustomerDigitCertificateDocumentTemplate.Attributes.DocumentTemplate.AllBaseAttributes)
                .From(customerDigitCertificateAlias)
                .Left(CustomerDigitCertificateDocumentTemplate.RelationsWithParents.CustomerDigitCertificate,
                    CustomerDigitCertificateDocumentTemplate.Attributes
                        .DocumentTemplate.AllBaseAttributes // Это решило проблему, когда в запрос мешалось поле DeleteDate
                )
                .Where(CustomerDigitCertificate.Alias.ID.EqualTo(customerDigitCertificateId));
            // Materializes the certificate; the next step reads the joined template rows under the
            // certificate alias and stores them in ProtocolDocumentTemplates.
            var customerDigitCertificate = query.ExecuteScalar<CustomerDigitCertificate>();
            customerDigitCertificate.ProtocolDocumentTemplates = query.Alias(customerDigitCertificateAlias)
                .GetChildrenList<CustomerDigitCertificateDocumentTemplate>().ToList();
            return customerDigitCertificate;
        }

        /// <summary>
        /// Returns a new list on each call, so callers may change it without touching
        /// ProtocolDocumentTemplates; when nothing matches, the list is empty.
        /// </summary>
        public List<CustomerDigitCertificateDocumentTemplate> GetDocumentTemplatesForProtocol(
            ProtocolType protocolType)
            => ProtocolDocumentTemplates.Where(templates => templates.ProtocolType == protocolType).ToList();

        public DocumentTemplate GetDefaultDocumentTemplate(DocumentTemplateType documentTemplateType)
        {
            // Takes the first link in list order whose template type matches and which is marked
            // default; if several qualify the earlier one wins, and if none does the method
            // returns null.
            var protocolDocumentTemplate = ProtocolDocumentTemplates.FirstOrDefault(dt =>
                dt.DocumentTemplate.TemplateType == documentTemplateType && dt.IsDefault);
            var documentTemplate = protocolDocumentTemplate?.DocumentTemplate;
            return documentTemplate;
        }

        /// <summary>
        ///     Проеряет, есть ли в данном свойстве значение, указывающее на приналежносить КП организатору
        /// </summary>
        public bool IsHeadAgencyFor(Reduction reduction)
        {
            // A missing reduction, or one whose Source has the same attribute aliases as this
            // entity's AllBaseAttributes, counts as belonging to this certificate without any code
            // check.
            if (reduction == null ||
                (AttributeHelper.CompareAttributeAliasesShallow(reduction.Source, AllBaseAttributes)))
                return true;

            // HeadOrgCode holds codes separated by semicolons; for example "A;B;A" becomes {A, B},
            // and with CompanyCode B the method returns true. A null HeadOrgCode gives an empty
            // array.
            var resHola = reduction.HeadOrgCode == null ? new string[0] : reduction.HeadOrgCode.Split(';').Distinct().ToArray();
            if (resHola.Any())
                return resHola.Any(s => s == CompanyCode);
            // With no codes to compare, an exception carrying this certificate's company name and
            // code is thrown instead of returning false.
            throw new Exception(string.Format(Resources.IncorrectCompanyCode, CompanyName, CompanyCode));
        }

        /// <summary>
        ///     Метод для сравнения атрибутов сущьности
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                // A new collection is built on every read, so callers cannot alter a shared set;
                // its members decide what the loader selects and what IsHeadAgencyFor compares.
                return new PathsCollection(new PathCharacteristic[]
                {
                    Attributes.ID, Attributes.GUID, Attributes.FIO, Attributes.CompanyName, Attributes.INN,
                    Attributes.KPP, Attributes.LoginName, Attributes.EMail, Attributes.CompanyCode,
                    Attributes.OrganizationType, Attributes.City,
                    Attributes.FTP_Login, Attributes.FTP_Password, Attributes.CreateDate, Attributes.LastModified,
                    Attributes.CreatorLogin, Attributes.DeletorLogin, Attributes.DeleteDate,
                    Attributes.OperationID, Attributes.DigitCertificate, Attributes.Comment, Attributes.Signature,
                    Attributes.IsResponsiblePerson, Attributes.CustomerID,
                    Attributes.IsDisplayAllAuctions, Attributes.PostalCode, Attributes.StateNameOrID,
                    Attributes.KladrCode, Attributes.StreetHouse, Attributes.PlaceCode, Attributes.PlaceName,
                    Attributes.CustomerRole, Attributes.Post, Attributes.Phone, Attributes.WarrantExpirationDate,
                    Attributes.AdditionalInformation, Attributes.IsHighlightingLotParticipantsFromTheSameRegionRequired,
                    Attributes.AllowToSeeSubordinateCustomerReductions
                });
            }
        }

        public string FIO { get; set; }

        public string CompanyName { get; set; }

        public string INN { get; set; }

        public string KPP { get; set; }

        public string EMail { get; set; }

        public CustomerRole CustomerRole { get; set; }

        public string Post { get; set; }

        public string Phone { get; set; }

        /// <summary>
        /// Being a non-nullable DateTime, an unset value reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime WarrantExpirationDate { get; set; }

        public string AdditionalInformation { get; set; }
        
        public bool IsResponsiblePerson { get; set; }

        public bool IsDisplayAllAuctions { get; set; }

        /// <summary>
        /// Nullable, so an unset value stays distinct from an explicit false.
        /// </summary>
        public bool? UseDocumentTemplatesForAll { get; set; }

        /// <summary>
        ///     Документы для протоколов по заявкам
        /// </summary>
        public ChildList QueryProtocolDocumentTemplates => GetChildListPrivate(
            searchedMasterAttribute: CustomerDigitCertificateDocumentTemplate.Attributes.CustomerDigitCertificate,
            createChildListFunc: () => new ChildList(typeof(CustomerDigitCertificateDocumentTemplate),
                attribConnect: attribConnect));

        /// <summary>
        ///     Документы, относящиеся к протоколам результатов процедур
        /// </summary>
        public ChildList ResultProtocolDocumentTemplates => GetChildListPrivate(
            searchedMasterAttribute: CustomerDigitCertificateDocumentTemplate.Attributes.CustomerDigitCertificate,
            createChildListFunc: () => new ChildList(typeof(CustomerDigitCertificateDocumentTemplate),
                attribConnect: attribConnect));

        /// <summary>
        ///     Необходимо ли подсвечивать участников лота, аккредитованных в том же регионе, что и заказчик
        /// </summary>
        public bool IsHighlightingLotParticipantsFromTheSameRegionRequired { get; set; }
        
        /// <summary>
        /// Разрешить видеть заказчику закупки подчиненных ему заказчиков
        /// </summary>
        public bool AllowToSeeSubordinateCustomerReductions { get; set; }
    }
}
