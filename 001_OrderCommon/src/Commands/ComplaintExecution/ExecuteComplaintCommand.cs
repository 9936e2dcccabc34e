using System;
using ORM.Engine;
using SecurityService.Client.ComplaintExecutionService;

namespace Order.Common.Commands.ComplaintExecution
{
    /// <summary>
    /// Serializable so the command can be carried across boundaries. Execute always returns null,
    /// so callers get no confirmation beyond the absence of an exception.
    /// </summary>
    [Serializable]
    public class ExecuteComplaintCommand: ICommand
    {
        public int ReductionId { get; set; }

        public bool IsOperator { get; set; }

        public int ExecutorId { get; set; }

        public byte[] Signature { get; set; }

        public object Execute()
        {
            // A new service client is opened for every call and never closed or disposed here.
            ComplaintExecutionServiceClient client = new ComplaintExecutionServiceClient();
            Execute(client);

            return null;
        }

        private void Execute(ComplaintExecutionServiceClient client)
        {
            client.ExecuteComplaint(ReductionId, IsOperator, ExecutorId, Signature);
        }
    }
}
