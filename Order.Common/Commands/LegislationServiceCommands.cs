/*
 * Defines serializable ICommand types. Each Execute passes a lambda to ExecuteCentralInvoker and
 * returns that lambda's result as object; the lambda receives a LegislationServiceClient. Seven of
 * the eight commands follow the same steps: get a nonce from the client, build the unsigned XML
 * for their record, then pass both to XmlSignatureExtensions.GetSignedXmlById. The record id, as a
 * string, is the element id in that call. The four reset commands pass the role string "SELLER",
 * while the participant cancellation and contract template commands pass "CUSTOMER".
 * GetContractActionXmlForSign stops before signing and returns the unsigned XML.
 */
using System;
using SecurityService.Client.LegislationServiceReference;
using ORM.Engine;
using System.ServiceModel;
using Rts.Service.Security.Invoker;

namespace Order.Common.Commands
{
    public static partial class LegislationServiceCommands
    {
        /// <summary>
        /// Holds a message and an error text. Exception is a string rather than an Exception
        /// object, so an instance serializes as two plain text fields.
        /// </summary>
        [Serializable]
        public class LegislationServiceCommandResult
        {
            public string Message { get; set; }

            public string Exception { get; set; }
        }

        [Serializable]
        public partial class ResetFirstProtocolForCustomer : ICommand
        {
            /// <summary>
            /// Идентификатор первого протокола
            /// </summary>
            public int ReductionProtocolId { get; set; }
            public string Comment { get; set; }
            public int CustomerDigitCertificateId { get; set; }
            public byte[] Signature { get; set; }


            /// <summary>
            /// Returns the signed XML string from the lambda typed as object, so callers must cast
            /// it. The nonce request and the unsigned XML build both use the client handed to the
            /// lambda, so they go through the same client.
            /// </summary>
            public object Execute()
            {
                var result = ExecuteCentralInvoker(
                    (client) =>
                    {
                        return GenerateSignedResetFirstXml(client);
                    });

                return result;
            }

            private string GenerateSignedResetFirstXml(LegislationServiceClient client)
            {
                // The nonce is fetched on this line, before the unsigned XML is built in the next
                // one. Each Execute call therefore asks the service for its own nonce.
                string nonce = client.GetNonceXml();
                // ReductionProtocolId becomes the element id, so an id of 42 is passed as "42".
                // The role string is "SELLER", unlike the participant commands, which pass
                // "CUSTOMER".
                return XmlSignatureExtensions.GetSignedXmlById(GetUnsignedResetFirstXml(client), ReductionProtocolId.ToString(), nonce, true, "SELLER");
            }
        }

        [Serializable]
        public partial class ResetSecondProtocolForCustomer : ICommand
        {
            public int ReductionProtocolId { get; set; }
            public string Comment { get; set; }
            public int CustomerDigitCertificateId { get; set; }
            public byte[] Signature { get; set; }


            /// <summary>
            /// Follows the same flow as the first-protocol reset, taking its content from
            /// GetUnsignedResetSecondXml instead.
            /// </summary>
            public object Execute()
            {
                var result = ExecuteCentralInvoker(
                    (client) =>
                    {
                        return GenerateSignedResetSecondXml(client);
                    });

                return result;
            }

            private string GenerateSignedResetSecondXml(LegislationServiceClient client)
            {
                string nonce = client.GetNonceXml();
                // Uses the same element id and role string as the first-protocol reset; only the
                // unsigned XML source differs.
                return XmlSignatureExtensions.GetSignedXmlById(GetUnsignedResetSecondXml(client), ReductionProtocolId.ToString(), nonce, true, "SELLER");
            }
        }

        [Serializable]
        public partial class ResetSingleProtocolForCustomer : ICommand
        {
            public int ReductionProtocolId { get; set; }
            public string Comment { get; set; }
            public int CustomerDigitCertificateId { get; set; }
            public byte[] Signature { get; set; }


            /// <summary>
            /// Follows the same flow as the other protocol resets, with its content from
            /// GetUnsignedResetSingleXml.
            /// </summary>
            public object Execute()
            {
                var result = ExecuteCentralInvoker(
                    (client) =>
                    {
                        return GenerateSignedResetSingleXml(client);
                    });

                return result;
            }

            private string GenerateSignedResetSingleXml(LegislationServiceClient client)
            {
                string nonce = client.GetNonceXml();
                return XmlSignatureExtensions.GetSignedXmlById(GetUnsignedResetSingleXml(client), ReductionProtocolId.ToString(), nonce, true, "SELLER");
            }
        }

        [Serializable]
        public partial class ResetCancelContractProtocolForCustomer : ICommand
        {
            /// <summary>
            /// This id, not a ReductionProtocolId, keys the signed element for this reset.
            /// </summary>
            public int CancelContractProtocolId { get; set; }
            public string Comment { get; set; }
            public int CustomerDigitCertificateId { get; set; }
            public byte[] Signature { get; set; }


            public object Execute()
            {
                var result = ExecuteCentralInvoker(
                    (client) =>
                    {
                        return GenerateSignedResetCancelContractXml(client);
                    });

                return result;
            }

            private string GenerateSignedResetCancelContractXml(LegislationServiceClient client)
            {
                string nonce = client.GetNonceXml();
                // An id of 7 is passed as "7", signed under "SELLER" like the protocol resets.
                return XmlSignatureExtensions.GetSignedXmlById(GetUnsignedResetCancelContractXml(client), CancelContractProtocolId.ToString(), nonce, true, "SELLER");
            }
        }

        [Serializable]
        public partial class CancelLotParticipant : ICommand
        {
            public int LotParticipantId { get; set; }
            public int ParticipantDigitCertificateId { get; set; }

            public byte[] SignatureXml { get; set; }
            public byte[] ContentHtml { get; set; }
            public byte[] SignatureHtml { get; set; }


            /// <summary>
            /// Returns the signed cancellation XML built by the method below.
            /// </summary>
            public object Execute()
            {
                var result = ExecuteCentralInvoker(
                    (client) =>
                    {
                        return GenerateSignedCancelParticipantXml(client);
                    });

                return result;
            }

            private string GenerateSignedCancelParticipantXml(LegislationServiceClient client)
            {
                string nonce = client.GetNonceXml();
                // Signs under "CUSTOMER", with LotParticipantId as the element id.
                return XmlSignatureExtensions.GetSignedXmlById(GetUnsignedCancelParticipantXml(client), LotParticipantId.ToString(), nonce, true, "CUSTOMER");
            }
        }

        [Serializable]
        public partial class CancelLotParticipantGenerateXml : ICommand
        {
            /// <summary>
            /// This is the only input this command needs to produce the same signed cancellation
            /// XML as CancelLotParticipant.
            /// </summary>
            public int LotParticipantId { get; set; }

            public object Execute()
            {
                var result = ExecuteCentralInvoker(
                    (client) =>
                    {
                        return GenerateSignedCancelParticipantXml(client);
                    });

                return result;
            }

            private string GenerateSignedCancelParticipantXml(LegislationServiceClient client)
            {
                string nonce = client.GetNonceXml();
                // This matches CancelLotParticipant's signing call, so both commands yield XML of
                // the same shape for the same participant.
                return XmlSignatureExtensions.GetSignedXmlById(GetUnsignedCancelParticipantXml(client), LotParticipantId.ToString(), nonce, true, "CUSTOMER");
            }
        }

        [Serializable]
        public partial class SendContractTemplateForParticipant : ICommand
        {
            public int ContractId { get; set; }
            public int CustomerDigitCertificateId { get; set; }

            public byte[] SignatureXml { get; set; }


            /// <summary>
            /// Returns the signed contract-template XML as object.
            /// </summary>
            public object Execute()
            {
                var result = ExecuteCentralInvoker(
                    (client) =>
                    {
                        return GenerateSignedSendContractTemplateXml(client);
                    });

                return result;
            }

            private string GenerateSignedSendContractTemplateXml(LegislationServiceClient client)
            {
                string nonce = client.GetNonceXml();
                // ContractId is the element id, and the role string is "CUSTOMER", as in the
                // participant cancellation.
                return XmlSignatureExtensions.GetSignedXmlById(GetUnsignedSendContractTemplateXml(client), ContractId.ToString(), nonce, true, "CUSTOMER");
            }
        }

        [Serializable]
        public partial class GetContractActionXmlForSign : ICommand
        {
            public int ContractId { get; set; }
            public string ActionType { get; set; }

            public object Execute()
            {
                // Unlike the other commands, this fetches no nonce and does not call
                // GetSignedXmlById. The result is whatever GetUnsignedContractActionXml returns
                // for this ContractId and ActionType.
                return ExecuteCentralInvoker(
                    (client) =>
                    {
                        return GetUnsignedContractActionXml(client);
                    });
            }
        }
    }
}
