/*
 * Asks the complaint-execution service whether a reduction needs judgement consideration, closing
 * the client on success and aborting it on any exception.
 */
using System;
using ORM.Engine;
using SecurityService.Client.ComplaintExecutionService;

namespace Order.Common.Commands.ComplaintExecution
{
    [Serializable]
    public class IsJudgementConsiderationRequiredCommand: ICommand
    {
        public int ReductionId { get; set; }

        public object Execute()
        {
            ComplaintExecutionServiceClient client = new ComplaintExecutionServiceClient();
            bool isRequired;
            try
            {
                // Close comes after the call, so the client is closed only once a result has
                // arrived; an exception from either step goes to Abort and is rethrown.
                isRequired = Execute(client);
                client.Close();
            }
            catch
            {
                client.Abort();
                throw;
            }

            return isRequired;
        }

        private bool Execute(ComplaintExecutionServiceClient client)
        {
            bool isRequired = client.IsJudgementConsiderationRequired(ReductionId);

            return isRequired;
        }
    }
}
