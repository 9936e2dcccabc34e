/*
 * Fetches the complaint-execution info of one reduction from the service and returns it converted
 * to ComplaintExecutionCommandInfo. The public Execute manages the client's lifetime, while the
 * private overload makes the call and does the conversion.
 */
using System;
using ORM.Engine;
using SecurityService.Client.ComplaintExecutionService;
using SecurityService.Contract.ComplaintExecution;

namespace Order.Common.Commands.ComplaintExecution
{
    [Serializable]
    public class GetComplaintExecutionInfoCommand : ICommand
    {
        public int ReductionId { get; set; }

        public object Execute()
        {
            ComplaintExecutionServiceClient client = new ComplaintExecutionServiceClient();
            // Assigned only inside try and read after it only on success, since every failure path
            // rethrows.
            ComplaintExecutionCommandInfo info;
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

        private ComplaintExecutionCommandInfo Execute(ComplaintExecutionServiceClient client)
        {
            ComplaintExecutionInfo info = client.GetComplaintExecutionInfo(ReductionId);

            ComplaintExecutionCommandInfo commandInfo = ComplaintExecutionCommandInfo.Create(info);

            return commandInfo;
        }
    }
}
