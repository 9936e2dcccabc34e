/*
 * Asks the complaint-execution service whether a reduction is blocked by complaint execution,
 * opening a new client for that single call.
 */
using System;
using ORM.Engine;
using SecurityService.Client.ComplaintExecutionService;

namespace Order.Common.Commands.ComplaintExecution
{
    [Serializable]
    public class IsBlockedByComplaintExecutionCommand : ICommand
    {
        public int ReductionId { get; set; }

        public object Execute()
        {
            ComplaintExecutionServiceClient client = new ComplaintExecutionServiceClient();
            bool isBlocked;
            try
            {
                isBlocked = Execute(client);
                client.Close();
            }
            catch
            {
                client.Abort();
                throw;
            }

            // The bool is boxed into the object return type, so callers must unbox it to read the
            // flag.
            return isBlocked;
        }

        private bool Execute(ComplaintExecutionServiceClient client)
        {
            bool isBlocked = client.IsBlockedByComplaintExecution(ReductionId);

            return isBlocked;
        }
    }
}
