/*
 * Asks the complaint-execution service for the participants info of one reduction and protocol
 * type, and returns the service's LotParticipantsInfo unchanged.
 */
using System;
using ORM.Engine;
using SecurityService.Client.ComplaintExecutionService;
using SecurityService.Contract.ComplaintExecution;

namespace Order.Common.Commands.ComplaintExecution
{
    [Serializable]
    public class GetLotParticipantsInfoCommand: ICommand
    {
        public int ReductionId { get; set; }

        public ProtocolType ProtocolType { get; set; }

        public object Execute()
        {
            ComplaintExecutionServiceClient client = new ComplaintExecutionServiceClient();
            LotParticipantsInfo info;
            try
            {
                info = Execute(client);
                client.Close();
            }
            catch
            {
                client.Abort();
                throw;
            }

            return info;
        }

        private LotParticipantsInfo Execute(ComplaintExecutionServiceClient client)
        {
            // ReductionId and ProtocolType are passed through unchecked. Unlike the info returned
            // by GetComplaintExecutionInfoCommand, the result is not converted to a command-side
            // type.
            LotParticipantsInfo info = client.GetLotParticipantsInfo(ReductionId, ProtocolType);

            return info;
        }
    }
}
