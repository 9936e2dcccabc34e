/*
 * Sends a signed complaint-execution request for one reduction to the complaint-execution service
 * and hands no result back.
 */
using System;
using ORM.Engine;
using SecurityService.Client.ComplaintExecutionService;

namespace Order.Common.Commands.ComplaintExecution
{
    [Serializable]
    public class ExecuteComplaintCommand: ICommand
    {
        public int ReductionId { get; set; }

        public bool IsOperator { get; set; }

        public int ExecutorId { get; set; }

        public byte[] Signature { get; set; }

        public object Execute()
        {
            // A new service client is opened for every call and closed or aborted once the call completes.
            ComplaintExecutionServiceClient client = new ComplaintExecutionServiceClient();
            try
            {
                Execute(client);
                client.Close();
            }
            catch
            {
                // Reached when either the call or Close throws. Abort releases the client without
                // the orderly shutdown that failed, and the original exception is rethrown.
                client.Abort();
                throw;
            }

            // Execute must return an object, and this command has no result to give.
            return null;
        }

        private void Execute(ComplaintExecutionServiceClient client)
        {
            client.ExecuteComplaint(ReductionId, IsOperator, ExecutorId, Signature);
        }
    }
}
