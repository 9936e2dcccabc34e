/*
 * Builds the XML text of electronic auction protocols and procedure details for export, under both
 * 44-ФЗ and 94-ФЗ. Each export opens with Begin, which writes the XML declaration, the root tag
 * and the common header elements. It then appends its own elements and closes with End, using the
 * same tag. BuildProtocol and BuildCancel hold the shared bodies, and the public methods differ
 * only in root tag, source protocol and admission-result writer. Element and AppendFiles leave out
 * empty values and empty file sets, so optional data produces no tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Выгрузка протоколов и сведений процедуры электронного аукциона в ООС (XML): общие сведения
    /// процедуры, номер индекса выгрузки, печатная форма и вложения.
    /// </summary>
    public static class ReductionEFExport
    {
        /// <summary>
        /// Протокол рассмотрения первых частей заявок (44-ФЗ)
        /// </summary>
        public static string ExportProtocolEF1FL44_OOS_4_4(Reduction reduction, bool includeFileContent, int oldIndexNum,
            NotificationObject notificationObject, int? versionModification)
        {
            // First-part review protocol: reads ProtocolFirstValuation and writes each
            // application's decision in the 44-ФЗ admittedInfo form.
            return BuildProtocol("fcsProtocolEF1", reduction, reduction.ProtocolFirstValuation, includeFileContent, oldIndexNum,
                notificationObject, versionModification, AddAdmissionResult44FL);
        }

        /// <summary>
        /// Протокол проведения электронного аукциона (44-ФЗ)
        /// </summary>
        public static string ExportProtocolEF2FL44_OOS_4_4(Reduction reduction, bool includeFileContent, int oldIndexNum,
            NotificationObject notificationObject)
        {
            // The trade protocol has no number, date or applications of its own; it carries only
            // the ProtocolTrade print form. Because versionModification is null, that header tag
            // is omitted.
            var xml = Begin("fcsProtocolEF2", reduction, oldIndexNum, notificationObject, null);
            AppendFiles(xml, includeFileContent, "printForm", reduction.ProtocolTrade);
            return End(xml, "fcsProtocolEF2");
        }

        /// <summary>
        /// Протокол подведения итогов (44-ФЗ)
        /// </summary>
        public static string ExportProtocolEF3FL44_OOS_4_4(Reduction reduction, bool includeFileContent, int oldIndexNum,
            NotificationObject notificationObject, int? versionModification)
        {
            // Summary protocol: the same path as the first-part protocol, but it reads
            // ProtocolSecondValuation.
            return BuildProtocol("fcsProtocolEF3", reduction, reduction.ProtocolSecondValuation, includeFileContent, oldIndexNum,
                notificationObject, versionModification, AddAdmissionResult44FL);
        }

        /// <summary>
        /// Протокол об отмене определения поставщика (44-ФЗ)
        /// </summary>
        public static string ExportProtocolCancelFL44_OOS_4_4(Reduction reduction, bool includeFileContent, string protocolNumber,
            DocumentFile printForm, string comment, int oldIndexNum, List<BaseObject> files)
        {
            // Both cancel exports share BuildCancel and differ only in the root tag.
            return BuildCancel("fcsProtocolCancel", reduction, includeFileContent, protocolNumber, printForm, comment, oldIndexNum, files);
        }

        /// <summary>
        /// Протокол об отмене аукциона (94-ФЗ)
        /// </summary>
        public static string ExportProtocolCancelFL94(Reduction reduction, bool includeFileContent, string protocolNumber,
            DocumentFile printForm, string comment, int oldIndexNum, List<BaseObject> files)
        {
            return BuildCancel("protocolCancel", reduction, includeFileContent, protocolNumber, printForm, comment, oldIndexNum, files);
        }

        /// <summary>
        /// Сведения о времени проведения аукциона (94-ФЗ)
        /// </summary>
        public static string ExportTimeEFFL94(Reduction reduction, int oldIndexNum)
        {
            var xml = Begin("timeEF", reduction, oldIndexNum, null, null);
            // A default DateTimeOffset means no trade time is set, so auctionTime is omitted.
            // Otherwise the value keeps its offset, for example ending in +03:00.
            Element(xml, "auctionTime", reduction.TradeBeginDate == default(DateTimeOffset) ? null : reduction.TradeBeginDate.ToString("yyyy-MM-ddTHH:mm:sszzz"));
            return End(xml, "timeEF");
        }

        /// <summary>
        /// Результат допуска заявки (94-ФЗ)
        /// </summary>
        public static void AddAdmissionResult94FL(XmlTools builder, CommissionResult commissionResult)
        {
            // The 94-ФЗ form nests admitted inside admissionResult and always writes the literal
            // true or false.
            builder.OpenTag("admissionResult");
            builder.OpenTag("admitted");
            builder.AppendContent(IsAdmitted(commissionResult) ? "true" : "false");
            builder.CloseCurrentTag();
            builder.CloseCurrentTag();
        }

        /// <summary>
        /// Результат допуска заявки (44-ФЗ)
        /// </summary>
        public static void AddAdmissionResult44FL(XmlTools builder, CommissionResult commissionResult)
        {
            builder.OpenTag("admittedInfo");
            // The 44-ФЗ form wraps the flag in admittedInfo and passes it through the builder's
            // AppendIfNotEmpty helper instead of writing the text directly.
            builder.AppendIfNotEmpty("admitted", IsAdmitted(commissionResult));
            builder.CloseCurrentTag();
        }

        /// <summary>Заявка допущена (по первым частям) или соответствует требованиям (по вторым)</summary>
        private static bool IsAdmitted(CommissionResult commissionResult)
        {
            // Only these two results count as admitted, so that one check covers both first-part
            // and second-part decisions. Any other result gives false.
            return commissionResult == CommissionResult.Допущен_к_участию || commissionResult == CommissionResult.Соответствует_требованиям;
        }

        /// <summary>
        /// Протокол рассмотрения заявок (94-ФЗ)
        /// </summary>
        public static string ExportProtocolEF1FL94(Reduction reduction, bool includeFileContent, int oldIndexNum)
        {
            // The 94-ФЗ protocols pass no notification or version, so neither header tag appears.
            return BuildProtocol("protocolEF1", reduction, reduction.ProtocolFirstValuation, includeFileContent, oldIndexNum, null, null, AddAdmissionResult94FL);
        }

        /// <summary>
        /// Протокол проведения аукциона (94-ФЗ)
        /// </summary>
        public static string ExportProtocolEF2FL94(Reduction reduction, bool includeFileContent, int oldIndexNum)
        {
            var xml = Begin("protocolEF2", reduction, oldIndexNum, null, null);
            AppendFiles(xml, includeFileContent, "printForm", reduction.ProtocolTrade);
            return End(xml, "protocolEF2");
        }

        /// <summary>
        /// Протокол подведения итогов (94-ФЗ)
        /// </summary>
        public static string ExportProtocolEF3FL94(Reduction reduction, bool includeFileContent, int oldIndexNum)
        {
            return BuildProtocol("protocolEF3", reduction, reduction.ProtocolSecondValuation, includeFileContent, oldIndexNum, null, null, AddAdmissionResult94FL);
        }

        /// <summary>
        /// When protocol is null, the output holds only the Begin header and the closing tag.
        /// </summary>
        private static string BuildProtocol(string tag, Reduction reduction, ReductionProtocol protocol, bool includeFileContent,
            int oldIndexNum, NotificationObject notificationObject, int? versionModification, Action<XmlTools, CommissionResult> addAdmissionResult)
        {
            var xml = Begin(tag, reduction, oldIndexNum, notificationObject, versionModification);
            if (protocol != null)
            {
                Element(xml, "protocolNumber", protocol.ProtocolNumber);
                // Unlike auctionTime, protocolDate is written without an offset. A null date
                // leaves the tag out.
                Element(xml, "protocolDate", protocol.ProtocolDate == null ? null : protocol.ProtocolDate.Value.ToString("yyyy-MM-ddTHH:mm:ss"));
                AppendApplications(xml, protocol, addAdmissionResult);
                AppendFiles(xml, includeFileContent, "printForm", protocol.PrintFormFile);
                // OfType keeps only the DocumentFile items of ProtocolFiles; any other object in
                // the list is dropped silently.
                AppendFiles(xml, includeFileContent, "attachments", protocol.ProtocolFiles.OfType<DocumentFile>().ToArray());
            }
            return End(xml, tag);
        }

        /// <summary>Заявки протокола: номер заявки, ИНН участника и решение комиссии; без заявок тег не выгружается</summary>
        private static void AppendApplications(StringBuilder xml, ReductionProtocol protocol, Action<XmlTools, CommissionResult> addAdmissionResult)
        {
            // Protocol participants with no LotParticipant are skipped. If none remain, no
            // applications tag is written at all.
            var applications = protocol.ProtocolLotParticipants.Cast<ProtocolLotParticipant>().Where(p => p.LotParticipant != null).ToList();
            if (applications.Count == 0)
                return;
            var builder = new XmlTools().OpenTag("applications");
            foreach (var application in applications)
            {
                // journalNumber and INN go through the builder's conditional helpers, so an
                // application can appear without either of them.
                builder.OpenTag("application")
                    .AppendIfHasValue("journalNumber", application.LotParticipant.ApplicationNumber)
                    .AppendIfNotEmpty("INN", application.LotParticipant.ParticipantINN);
                if (application.CommissionResult != null)
                    addAdmissionResult(builder, application.CommissionResult);
                builder.CloseCurrentTag();
            }
            // The final CloseCurrentTag closes applications, and the builder's result is appended
            // to the main text after the header and protocol elements.
            xml.Append(builder.CloseCurrentTag());
        }

        private static string BuildCancel(string tag, Reduction reduction, bool includeFileContent, string protocolNumber,
            DocumentFile printForm, string comment, int oldIndexNum, List<BaseObject> files)
        {
            // A cancel export always has a null notification and version, so its header carries
            // only purchaseNumber and indexNum.
            var xml = Begin(tag, reduction, oldIndexNum, null, null);
            Element(xml, "protocolNumber", protocolNumber);
            Element(xml, "cancelReason", comment);
            AppendFiles(xml, includeFileContent, "printForm", printForm);
            // A null files list is treated as empty, which leaves out the attachments tag.
            AppendFiles(xml, includeFileContent, "attachments", (files ?? new List<BaseObject>()).OfType<DocumentFile>().ToArray());
            return End(xml, tag);
        }

        /// <summary>
        /// Header elements are written in a fixed order: purchaseNumber, indexNum, notificationId,
        /// versionModification. Empty values are skipped by Element.
        /// </summary>
        internal static StringBuilder Begin(string tag, Reduction reduction, int oldIndexNum, NotificationObject notificationObject, int? versionModification)
        {
            var xml = new StringBuilder();
            xml.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            xml.Append('<').Append(tag).Append('>');
            Element(xml, "purchaseNumber", reduction.Number);
            // indexNum is always written, because an int never formats to an empty string; for
            // example, 0 becomes "0".
            Element(xml, "indexNum", oldIndexNum.ToString());
            // notificationId is written only when a notification object is given, and it uses that
            // object's ID.
            Element(xml, "notificationId", notificationObject == null ? null : notificationObject.ID.ToString());
            Element(xml, "versionModification", versionModification == null ? null : versionModification.Value.ToString());
            return xml;
        }

        /// <summary>
        /// This only appends the closing tag. The caller must pass the same tag given to Begin, or
        /// the XML will not be well formed.
        /// </summary>
        internal static string End(StringBuilder xml, string tag)
        {
            xml.Append("</").Append(tag).Append('>');
            return xml.ToString();
        }

        /// <summary>Элемент со значением; пустое значение не выгружается</summary>
        internal static void Element(StringBuilder xml, string tag, string value)
        {
            // Null and empty strings produce no element at all, not an empty tag.
            if (string.IsNullOrEmpty(value))
                return;
            // SecurityElement.Escape replaces the XML special characters with entities, so "A&B"
            // is written as A&amp;B.
            xml.Append('<').Append(tag).Append('>').Append(SecurityElement.Escape(value)).Append("</").Append(tag).Append('>');
        }

        /// <summary>Файлы в выгрузке ООС (с содержимым или без); без файлов тег не выгружается</summary>
        internal static void AppendFiles(StringBuilder xml, bool includeFileContent, string tag, params DocumentFile[] files)
        {
            // A params call with one DocumentFile expression that is null produces a one-element
            // array holding null. That null is filtered out here, so a missing print form writes
            // nothing.
            var present = files.Where(f => f != null).ToList();
            if (present.Count == 0)
                return;
            xml.Append('<').Append(tag).Append('>');
            foreach (var file in present)
            {
                // Each file's export text is appended as returned by Export_to_OOS, without
                // escaping. includeFileContent is passed through to decide whether content is
                // embedded.
                xml.Append(file.Export_to_OOS(includeFileContent));
            }
            xml.Append("</").Append(tag).Append('>');
        }
    }
}
