using System;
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
            try
            {
                using (var client = new LegislationServiceClient())
                {
                    return new LegislationServiceCommandResult { Message = call(client) };
                }
            }
            catch (Exception e)
            {
                return new LegislationServiceCommandResult { Exception = e.Message };
            }
        }

        public partial class ResetFirstProtocolForCustomer
        {
            private string GetUnsignedResetFirstXml(LegislationServiceClient client)
            {
                return client.GetResetFirstProtocolXml(ReductionProtocolId, Comment, CustomerDigitCertificateId);
            }
        }

        public partial class ResetSecondProtocolForCustomer
        {
            private string GetUnsignedResetSecondXml(LegislationServiceClient client)
            {
                return client.GetResetSecondProtocolXml(ReductionProtocolId, Comment, CustomerDigitCertificateId);
            }
        }

        public partial class ResetSingleProtocolForCustomer
        {
            private string GetUnsignedResetSingleXml(LegislationServiceClient client)
            {
                return client.GetResetSingleProtocolXml(ReductionProtocolId, Comment, CustomerDigitCertificateId);
            }
        }

        public partial class ResetCancelContractProtocolForCustomer
        {
            private string GetUnsignedResetCancelContractXml(LegislationServiceClient client)
            {
                return client.GetResetCancelContractProtocolXml(CancelContractProtocolId, Comment, CustomerDigitCertificateId);
            }
        }

        public partial class CancelLotParticipant
        {
            private string GetUnsignedCancelParticipantXml(LegislationServiceClient client)
            {
                return client.GetCancelParticipantXml(LotParticipantId);
            }
        }

        public partial class CancelLotParticipantGenerateXml
        {
            private string GetUnsignedCancelParticipantXml(LegislationServiceClient client)
            {
                return client.GetCancelParticipantXml(LotParticipantId);
            }
        }

        public partial class SendContractTemplateForParticipant
        {
            private string GetUnsignedSendContractTemplateXml(LegislationServiceClient client)
            {
                return client.GetSendContractTemplateXml(ContractId, CustomerDigitCertificateId);
            }
        }

        public partial class GetContractActionXmlForSign
        {
            private string GetUnsignedContractActionXml(LegislationServiceClient client)
            {
                return client.GetContractActionXml(ContractId, ActionType);
            }
        }
    }
}
