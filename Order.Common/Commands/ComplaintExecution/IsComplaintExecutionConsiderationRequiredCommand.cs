/*
 * Asks the complaint-execution service whether a reduction needs complaint-execution
 * consideration, and returns that flag boxed as an object.
 */
using System;
using ORM.Engine;
using SecurityService.Client.ComplaintExecutionService;

namespace Order.Common.Commands.ComplaintExecution
{
    [Serializable]
    public class IsComplaintExecutionConsiderationRequiredCommand : ICommand
    {
        public int ReductionId { get; set; }

        public object Execute()
        {
            ComplaintExecutionServiceClient client = new ComplaintExecutionServiceClient();
            try
            {
                bool isRequired = Execute(client);
                client.Close();

                // Returned from inside try only after Close succeeds; if Close throws, control
                // still lands in the catch and the client is aborted.
                return isRequired;
            }
            catch
            {
                client.Abort();
                throw;
            }
        }

        private bool Execute(ComplaintExecutionServiceClient client)
        {
            bool isRequired = client.IsComplaintExecutionConsiderationRequired(ReductionId);

            return isRequired;
        }
    }
}
