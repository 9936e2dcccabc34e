namespace Order.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ORM.Engine;

    public static partial class XmlToolExtensions
    {
        // chosen: the registry's export and types namespaces, and the name of the data element
        public const string ExportNamespace = "http://zakupki.gov.ru/oos/export/1";
        public const string TypesNamespace = "http://zakupki.gov.ru/oos/types/1";
        public const string DataTag = "data";

        /// <summary>
        /// The attribute of the data element that carries the version of the registry's scheme.
        /// </summary>
        public const string SchemeVersionAttribute = "schemeVersion";

        /// <param name="builder"> Instance of xml tools </param> 
        public static XmlTools AppendXmlDeclaration(this XmlTools builder)
        {
            return builder.AppendMarkup("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
        }

        /// <summary>
        /// ENG: Opens the root element in the registry's types namespace
        /// </summary>
        /// <param name="builder"> Instance of xml tools </param> 
        /// <param name="tagName"> Purchase name </param> 
        public static void OpenTagWithNamespaces(this XmlTools builder, string tagName)
        {
            builder.OpenTag(tagName, Attribute("xmlns", TypesNamespace));
        }

        /// <summary>
        /// ENG: Opens the root element of an export: the export namespace, the types namespace
        /// under the prefix "oos"
        /// </summary>
        /// <param name="builder"> Instance of xml tools </param> 
        /// <param name="tagName"> Purchase name </param> 
        public static XmlTools OpenTagWithNamespacesForExport(this XmlTools builder, string tagName)
        {
            return builder.OpenTag(tagName, Attribute("xmlns", ExportNamespace), Attribute("xmlns:oos", TypesNamespace));
        }

        private static KeyValuePair<string, string> Attribute(string name, string value)
        {
            return new KeyValuePair<string, string>(name, value);
        }

        /// <summary>
        /// ENG: Adds element 'INDEX'
        /// </summary>
        /// <param name="builder"> Instance of xml tools </param> 
        /// <param name="synkObjectType"> ency </param> 
        /// <param name="objectId"> Object id </param> 
        /// <param name="indexNum"> IndexNum </param> 
        public static void AppendIndexElement(this XmlTools builder, SynkObjectType synkObjectType, string objectId, int indexNum)
        {
            // Children are written in the fixed order object id, type code, index number, and the
            // final close ends the INDEX element itself.
            builder.OpenTag("INDEX");
            builder.OpenTag("OBJECT_GUID");
            builder.AppendContent(objectId);
            builder.CloseCurrentTag();
            builder.OpenTag("TYPE_CODE");
            // The type is written as its numeric enum value, so renumbering SynkObjectType changes
            // the exported code.
            builder.AppendContent(((int)synkObjectType));
            builder.CloseCurrentTag();
            builder.OpenTag("INDEX_NUM");
            builder.AppendContent(indexNum);
            builder.CloseCurrentTag();
            builder.CloseCurrentTag();
        }

        /// <summary>
        /// ENG: Opens the data element with the scheme version (the configured one when none is given)
        /// </summary>
        /// <param name="builder"> Instance of xml tools </param> 
        /// <param name="OosSchemeVersion"> data OosSchemeVersion </param> 
        public static void OpenDataTag(this XmlTools builder, string OosSchemeVersion = "")
        {
            builder.OpenTag(DataTag, Attribute(SchemeVersionAttribute,
                string.IsNullOrEmpty(OosSchemeVersion) ? Configuration.OosSchemeVersion.ToString() : OosSchemeVersion));
        }

        /// <summary>
        /// ENG: Closes the data element and the elements still open inside it
        /// </summary>
        /// <param name="builder"> Instance of xml tools </param> 
        public static void CloseDataTag(this XmlTools builder)
        {
            while (builder.OpenTags.Contains(DataTag))
                builder.CloseCurrentTag();
        }

        /// <summary>
        /// ENG: Adds attachments
        /// </summary>
        /// <param name="builder"> Instance of xml tools </param> 
        /// <param name="includeFileContent"> Indicates whether adds the file content </param> 
        /// <param name="files"> Files </param> 
        public static void AppendAttachments(this XmlTools builder, bool includeFileContent, params BaseObject[] files)
        {
            // The cast routes this call to the enumerable overload instead of recursing into
            // itself.
            builder.AppendAttachments(includeFileContent, (IEnumerable<BaseObject>)files);
        }

        /// <summary>
        /// ENG: Adds attachments
        /// </summary>
        /// <param name="builder"> Instance of xml tools </param> 
        /// <param name="includeFileContent"> Indicates whether adds the file content </param> 
        /// <param name="files"> Files </param> 
        public static void AppendAttachments(this XmlTools builder, bool includeFileContent, IEnumerable<BaseObject> files)
        {
            // The projection is materialized before any tag is opened, so a failing
            // GetAttachmentModel call throws before the attachments element is written.
            var attachments = files.Select(x => x.GetAttachmentModel()).ToArray();
            builder.OpenTag(new PurchaseProtocolTags().Attachements);
            foreach (var attachment in attachments)
            {
                builder.OpenTag(PurchaseFileNameTags.Attachment);
                builder.AppendIfNotEmpty(PurchaseFileNameTags.OrdinalNumber, attachment.NumberOf);
                builder.AppendIfNotEmpty(PurchaseFileNameTags.DocDescription, attachment.DescriptionOf);
                builder.AppendIfNotEmpty(PurchaseFileNameTags.Url, attachment.LinkNet);

                builder.OpenTag(PurchaseFileInfoTags.FileInfo);
                builder.AppendIfNotEmpty(OrderCommonConstantNames.FileName.ToXmlValue(), attachment.OriginalFileName);

                // Кодирование контента
                var content = attachment.Content;
                // Content is embedded only when requested and non-empty; a null or zero-length
                // array produces a file info element holding just the file name.
                if (content != null && content.Length > 0 && includeFileContent)
                {
                    // Base64 grows the payload by about a third: a 3000-byte file becomes 4000
                    // characters.
                    builder.AppendIfNotEmpty(OrderCommonConstantNames.FileData.ToXmlValue(), Convert.ToBase64String(content));
                }

                // The first close ends the file info element, the second ends the attachment; both
                // must run on every loop pass to keep nesting balanced.
                builder.CloseCurrentTag();
                builder.CloseCurrentTag();
            }

            // Closes the attachments container, which is written even when the file list is empty.
            builder.CloseCurrentTag();
        }

        /// <summary>
        /// ENG: Adds information about the 'Participant'
        /// </summary>
        /// <param name="builder"> Instance of xml tools </param>
        /// <param name="participant"> ency participant </param>
        /// <returns> Instance of xml tools </returns> 
        public static XmlTools AppendParticipantInfo(this XmlTools builder, Participant participant)
        {
            var purchaseParticipantTags = new PurchaseParticipantTags();

            // Дата создания
            builder.AppendIfHasValue(purchaseParticipantTags.CreationDateTime, participant.CreationDate);

            // Данные об участнике закупки
            builder.OpenTag(purchaseParticipantTags.ParticipantInfo);

            // Наименование участника закупки
            builder.AppendIfNotEmpty(purchaseParticipantTags.Name, participant.FullName);

            // Статус юридического лица
            builder.AppendIfHasValue(purchaseParticipantTags.LawEntityStatus, GetLawEntityStatus(participant.ParticipantType));

            // Место нахождения
            builder.AppendIfNotEmpty(purchaseParticipantTags.Address, participant.Address);

            // Контакты
            builder.OpenTag(purchaseParticipantTags.Contact);

            // The contact element is opened and closed with no children, so it is always emitted
            // empty.
            builder.CloseCurrentTag();

            // Регистрационные данные участника закупки
            builder.OpenTag(purchaseParticipantTags.RegistrationInfo);

            // The same empty check runs inside AppendIfNotEmpty; an absent INN leaves the
            // registration element without that child.
            if (!string.IsNullOrEmpty(participant.Inn))
            {
                builder.AppendIfNotEmpty("INN", participant.Inn);
            }

            // Данные об учредителях/участниках участника закупки   
            // Данные об учредителях с акциями более 5 процентов, или данные об участниках с долей более 5 процентов в уставном капитале участника закупки
            // участник закупки должен указать данные хотя бы об одном учредителе/участнике участника закупки
            var beneficiaryInfo = participant.Beneficiary;
            // Beneficiary must not be null; with zero entries the whole beneficiary block is
            // omitted.
            if (beneficiaryInfo.Count > 0)
            {
                builder.OpenTag(purchaseParticipantTags.BeneficiaryInfo);
                foreach (var beneficiary in beneficiaryInfo)
                {
                    // Информация о физическом лице
                    if (!string.IsNullOrEmpty(beneficiary.LastName) && !string.IsNullOrEmpty(beneficiary.FirstName))
                    {
                        builder.OpenTag(purchaseParticipantTags.BeneficiaryPerson);
                        // A missing middle name leaves a trailing space, for example "Smith John
                        // ".
                        var fio = string.Format(
                            "{0} {1} {2}",
                            beneficiary.LastName,
                            beneficiary.FirstName,
                            beneficiary.MiddleName);
                        builder.AppendIfNotEmpty(purchaseParticipantTags.BeneficiaryFio, fio);
                        builder.CloseCurrentTag();
                    }
                    else
                    {
                        // The legal entity holds two child groups, details then place, each closed
                        // before the outer tag ends.
                        builder.OpenTag(purchaseParticipantTags.BeneficiaryLegalEntity);
                        builder.OpenTag(purchaseParticipantTags.LegalEntityInfo);
                        builder.AppendIfNotEmpty(purchaseParticipantTags.LegalEntityName, beneficiary.OrganizationName);
                        builder.AppendIfNotEmpty("INN", beneficiary.Inn);
                        builder.AppendIfNotEmpty(purchaseParticipantTags.RegistrationNumber, beneficiary.RegistrationNumber);
                        builder.AppendIfNotEmpty(purchaseParticipantTags.Kpp, beneficiary.Kpp);
                        builder.AppendIfNotEmpty("OKPO", beneficiary.Okpo);
                        builder.CloseCurrentTag();
                        builder.OpenTag(purchaseParticipantTags.LegalEntityPlace);
                        builder.AppendIfNotEmpty(purchaseParticipantTags.LegalEntityLegalAddress, beneficiary.LocationAddress);
                        // The postal address tag is filled from PostIndex.
                        builder.AppendIfNotEmpty(purchaseParticipantTags.LegalEntityPostalAddress, beneficiary.PostIndex);
                        builder.CloseCurrentTag();
                        builder.CloseCurrentTag();
                    }
                }

                builder.CloseCurrentTag();
            }

            // The first close ends the registration element, the second ends participant info,
            // matching the two tags opened above.
            builder.CloseCurrentTag();
            builder.CloseCurrentTag();

            return builder;
        }

        /// <summary>
        /// ENG: Adds information about the 'Commission'
        /// </summary>
        /// <param name="builder"> Instance of xml tools </param>
        /// <param name="protocol"> ency protocol </param>
        /// <param name="commissionMembers"> ency commissionMembers </param>
        /// <returns> Instance of xml tools </returns> 
        public static XmlTools AppendCommission(this XmlTools builder, ReductionProtocol protocol, out Dictionary<CommissionUser, int> commissionMembers)
        {
            // Entity must be set on the resolution type, or this throws before any XML is written.
            var resolutionType = protocol.CommissionResolutionType.Entity.Value<CommissionResolutionType>();
            var commission = CommissionUtil.GetReductionCommission(protocol);

            builder.AppendCommission(commission, resolutionType, out commissionMembers);
            return builder;
        }

        /// <summary>
        /// ENG: Adds information about the 'Commission'
        /// </summary>
        /// <param name="builder"> Instance of xml tools </param>
        /// <param name="reductionCancelContract"> ency reductionCancelContract </param>
        /// <returns> Instance of xml tools </returns> 
        public static XmlTools AppendCommission(this XmlTools builder, ReductionCancelContract reductionCancelContract)
        {
            var resolutionType = reductionCancelContract.CommissionResolutionType.Entity.Value<CommissionResolutionType>();
            var commission = CommissionUtil.GetReductionCancelContractCommission(reductionCancelContract);

            // The member index map is discarded because this overload returns only the builder.
            builder.AppendCommission(commission, resolutionType, out var commissionMembers);
            return builder;
        }

        /// <summary>
        /// ENG: Adds information about the 'Commission'
        /// </summary>
        /// <param name="builder"> Instance of xml tools </param>
        /// <param name="commission"> ency commission </param>
        /// <param name="commissionResolutionType"> ency commissionResolutionType </param>
        /// <param name="commissionMembers"> ency commissionMembers </param>
        /// <returns> Instance of xml tools </returns> 
        public static XmlTools AppendCommission(this XmlTools builder, Commission commission, CommissionResolutionType commissionResolutionType, out Dictionary<CommissionUser, int> commissionMembers)
        {
            var purchaseCommissionTags = new PurchaseCommissionTags();
            var commissionUsers = commission.CommissionUser.GetUsers();
            // Maps each member to its zero-based position in GetUsers order; a user appearing
            // twice makes ToDictionary throw.
            commissionMembers = commissionUsers.Select((x, i) => new { Index = i, Member = x }).ToDictionary(x => x.Member, x => x.Index);

            builder.OpenTag(purchaseCommissionTags.CommissionInfo);
            // Protocol number and date come from the commission's parent creation reason, so that
            // chain must be non-null.
            builder.AppendIfHasValue(
                OrderCommonConstantNames.ProtocolNumber.ToXmlValue(), commission.Parent.ReasonCreate.ThroughProtocol.ProtocolNum);
            builder.AppendIfHasValue(
                OrderCommonConstantNames.ProtocolDateTime.ToXmlValue(), commission.Parent.ReasonCreate.ThroughProtocol.ProtocolDate);

            builder.OpenTag(purchaseCommissionTags.Order);

            // Members are written in dictionary enumeration order, which follows insertion order
            // here as long as no entries are removed.
            foreach (var user in commissionMembers)
            {
                builder.OpenTag(purchaseCommissionTags.Member);

                // Порядковый номер
                builder.AppendIfNotEmpty(
                    OrderCommonConstantNames.OrdinalNumber.ToXmlValue(), (user.Value + 1).ToString());

                // Фамилия, имя, отчество
                builder.AppendIfNotEmpty(
                    OrderCommonConstantNames.Fio.ToXmlValue(),
                    user.Key.GetFullName());

                builder.CloseCurrentTag();
            }

            // Closes the order element; the commission info element stays open for the two
            // trailing fields.
            builder.CloseCurrentTag();

            builder.AppendIfNotEmpty(OrderCommonConstantNames.IsDecissive.ToXmlValue(), commission.IsLegitimately);

            // The resolution type name is written under the member role tag.
            builder.AppendIfNotEmpty(OrderCommonConstantNames.ActCommissionMemberRole.ToXmlValue(), commissionResolutionType.Name);

            // Closes the commission info element opened at the start.
            builder.CloseCurrentTag();

            return builder;
        }
    }
}
