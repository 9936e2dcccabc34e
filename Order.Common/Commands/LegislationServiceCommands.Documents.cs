/*
 * Builds the unsigned XML documents that legislation service requests sign, and runs calls to that
 * service. Each command's GetUnsigned...Xml method passes Document a document type, the ID of the
 * record acted on and named fields. Document writes them with XmlTools as a Document element
 * holding one Action element. ExecuteCentralInvoker opens a LegislationServiceClient for a single
 * call and turns the string it returns, or the exception message, into a
 * LegislationServiceCommandResult.
 */
using System;
using System.Collections.Generic;
using SecurityService.Client.LegislationServiceReference;

namespace Order.Common.Commands
{
    public static partial class LegislationServiceCommands
    {
        /// <summary>
        /// Runs the call with a client of the legislation service and wraps the document it
        /// returns (or the error text) in the command result.
        /// </summary>
        private static object ExecuteCentralInvoker(Func<LegislationServiceClient, string> call)
        {
            // An exception from creating the client, from the call or from disposing the client
            // does not propagate: it becomes the result's Exception text, so callers check that
            // field rather than catching.
            try
            {
                using (var client = new LegislationServiceClient())
                {
                    // The client is disposed when the using block is left, which happens after
                    // call has produced its string.
                    return new LegislationServiceCommandResult { Message = call(client) };
                }
            }
            catch (Exception e)
            {
                return new LegislationServiceCommandResult { Exception = e.Message };
            }
        }

        /// <summary>
        /// The unsigned document of a request: its type, and the element that is signed (Action, its
        /// Id the ID of the record acted on) with the request's fields; bytes are written in
        /// base64, empty fields are left out.
        /// </summary>
        private static string Document(string type, int id, params KeyValuePair<string, object>[] fields)
        {
            var builder = new XmlTools();
            // Tags are nested, so the two CloseCurrentTag calls below close Action first and then
            // Document, the reverse of the order they were opened.
            builder.OpenTag("Document", new KeyValuePair<string, string>("type", type));
            builder.OpenTag("Action", new KeyValuePair<string, string>("Id", id.ToString()));
            foreach (var field in fields)
                builder.AppendIfHasValue(field.Key, field.Value is byte[] ? Convert.ToBase64String((byte[])field.Value) : field.Value);
            builder.CloseCurrentTag();
            builder.CloseCurrentTag();
            return builder.ToString();
        }

        /// <summary>
        /// Shorthand for building the name/value pairs that Document takes in its params array.
        /// </summary>
        private static KeyValuePair<string, object> Field(string name, object value)
        {
            return new KeyValuePair<string, object>(name, value);
        }

        public partial class ResetFirstProtocolForCustomer
        {
            private string GetUnsignedResetFirstXml(LegislationServiceClient client)
            {
                // The first, second and single reset commands differ only in their document type.
                // All three use ReductionProtocolId as the Action Id and carry the same three
                // fields.
                return Document("ResetFirstProtocol", ReductionProtocolId, Field("Comment", Comment), Field("CustomerDigitCertificateId", CustomerDigitCertificateId), Field("Signature", Signature));
            }
        }

        public partial class ResetSecondProtocolForCustomer
        {
            private string GetUnsignedResetSecondXml(LegislationServiceClient client)
            {
                return Document("ResetSecondProtocol", ReductionProtocolId, Field("Comment", Comment), Field("CustomerDigitCertificateId", CustomerDigitCertificateId), Field("Signature", Signature));
            }
        }

        public partial class ResetSingleProtocolForCustomer
        {
            private string GetUnsignedResetSingleXml(LegislationServiceClient client)
            {
                return Document("ResetSingleProtocol", ReductionProtocolId, Field("Comment", Comment), Field("CustomerDigitCertificateId", CustomerDigitCertificateId), Field("Signature", Signature));
            }
        }

        public partial class ResetCancelContractProtocolForCustomer
        {
            private string GetUnsignedResetCancelContractXml(LegislationServiceClient client)
            {
                // The Action Id here is CancelContractProtocolId rather than a reduction protocol
                // ID.
                return Document("ResetCancelContractProtocol", CancelContractProtocolId, Field("Comment", Comment), Field("CustomerDigitCertificateId", CustomerDigitCertificateId), Field("Signature", Signature));
            }
        }

        public partial class CancelLotParticipant
        {
            private string GetUnsignedCancelParticipantXml(LegislationServiceClient client)
            {
                return Document("CancelParticipant", LotParticipantId, Field("ParticipantDigitCertificateId", ParticipantDigitCertificateId),
                    Field("SignatureXml", SignatureXml), Field("ContentHtml", ContentHtml), Field("SignatureHtml", SignatureHtml));
            }
        }

        public partial class CancelLotParticipantGenerateXml
        {
            private string GetUnsignedCancelParticipantXml(LegislationServiceClient client)
            {
                // The document type is the same as in CancelLotParticipant, but no fields are
                // passed, so Action carries only the participant ID.
                return Document("CancelParticipant", LotParticipantId);
            }
        }

        public partial class SendContractTemplateForParticipant
        {
            private string GetUnsignedSendContractTemplateXml(LegislationServiceClient client)
            {
                return Document("SendContractTemplate", ContractId, Field("CustomerDigitCertificateId", CustomerDigitCertificateId), Field("SignatureXml", SignatureXml));
            }
        }

        public partial class GetContractActionXmlForSign
        {
            private string GetUnsignedContractActionXml(LegislationServiceClient client)
            {
                // ActionType is the only field, so when it is empty the document names just the
                // contract.
                return Document("ContractAction", ContractId, Field("ActionType", ActionType));
            }
        }
    }
}
