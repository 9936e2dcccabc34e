using System;
using System.ComponentModel;
using System.Reflection;

namespace Order.Common
{
    /// <summary>
    /// Element names of a procurement protocol.
    /// </summary>
    public class PurchaseProtocolTags
    {
        public string Attachements { get { return "attachments"; } }
    }

    /// <summary>
    /// Element names of an attached document.
    /// </summary>
    public static class PurchaseFileNameTags
    {
        public const string Attachment = "attachment";
        public const string OrdinalNumber = "ordinalNumber";
        public const string DocDescription = "docDescription";
        public const string Url = "url";
    }

    /// <summary>
    /// Element names of a file's data.
    /// </summary>
    public static class PurchaseFileInfoTags
    {
        public const string FileInfo = "fileInfo";
    }

    /// <summary>
    /// Element names of a procurement participant.
    /// </summary>
    public class PurchaseParticipantTags
    {
        public string CreationDateTime { get { return "creationDateTime"; } }
        public string ParticipantInfo { get { return "participantInfo"; } }
        public string Name { get { return "name"; } }
        public string LawEntityStatus { get { return "lawEntityStatus"; } }
        public string Address { get { return "address"; } }
        public string Contact { get { return "contact"; } }
        public string RegistrationInfo { get { return "registrationInfo"; } }
        public string BeneficiaryInfo { get { return "beneficiaryInfo"; } }
        public string BeneficiaryPerson { get { return "beneficiaryPerson"; } }
        public string BeneficiaryFio { get { return "fio"; } }
        public string BeneficiaryLegalEntity { get { return "beneficiaryLegalEntity"; } }
        public string LegalEntityInfo { get { return "legalEntityInfo"; } }
        public string LegalEntityName { get { return "name"; } }
        public string RegistrationNumber { get { return "registrationNumber"; } }
        public string Kpp { get { return "KPP"; } }
        public string LegalEntityPlace { get { return "place"; } }
        public string LegalEntityLegalAddress { get { return "legalAddress"; } }
        public string LegalEntityPostalAddress { get { return "postalAddress"; } }
    }

    /// <summary>
    /// Element names of a procurement commission.
    /// </summary>
    public class PurchaseCommissionTags
    {
        public string CommissionInfo { get { return "commission"; } }
        public string Order { get { return "commissionMembers"; } }
        public string Member { get { return "commissionMember"; } }
    }

    /// <summary>
    /// Common element names of the exported documents; ToXmlValue gives the element's name.
    /// </summary>
    public enum OrderCommonConstantNames
    {
        [Description("fileName")] FileName,
        [Description("fileData")] FileData,
        [Description("protocolNumber")] ProtocolNumber,
        [Description("protocolDate")] ProtocolDateTime,
        [Description("ordinalNumber")] OrdinalNumber,
        [Description("fio")] Fio,
        [Description("isDecisive")] IsDecissive,
        [Description("role")] ActCommissionMemberRole
    }

    public static class OrderCommonConstantNamesExtensions
    {
        /// <summary>
        /// The element name (the Description of the value; its own name when it has none).
        /// </summary>
        public static string ToXmlValue(this OrderCommonConstantNames name)
        {
            var member = typeof(OrderCommonConstantNames).GetField(name.ToString());
            var description = member == null ? null : member.GetCustomAttribute<DescriptionAttribute>();
            return description == null ? name.ToString() : description.Description;
        }
    }

    /// <summary>
    /// The commissions of procurement documents.
    /// </summary>
    public static class CommissionUtil
    {
        public static Commission GetReductionCommission(ReductionProtocol protocol)
        {
            return protocol.Commission;
        }

        public static Commission GetReductionCancelContractCommission(ReductionCancelContract reductionCancelContract)
        {
            return reductionCancelContract.Commission;
        }
    }

    public static partial class XmlToolExtensions
    {
        /// <summary>
        /// The legal status written for a participant type: its name (null for none).
        /// </summary>
        private static string GetLawEntityStatus(ParticipantType participantType)
        {
            return participantType == null ? null : participantType.Name;
        }
    }
}
