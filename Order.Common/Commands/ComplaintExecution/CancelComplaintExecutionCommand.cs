/*
 * Cancels a complaint execution through the service client. ReductionId and ExecutorId are
 * forwarded unchanged. The client is created per call and disposed by the using block, whether or
 * not the call succeeds. Execute always returns null, so success shows only as the absence of an
 * exception.
 */
using System;

using ORM.Engine;
using SecurityService.Client.ComplaintExecutionService;
using Order.Domain.DocumentModel;
using SecurityService.Client;

namespace Order.Common.Commands.ComplaintExecution
{
    [Serializable]
    public class CancelComplaintExecutionCommand : ICommand
    {
        public int ReductionId { get; set; }
        public int ExecutorId { get; set; }
        /// <summary>
        /// Подпись т.е. множество байтов
        /// </summary>
        public byte[] Signature { get; set; }

        public object Execute()
        {
            using (ComplaintExecutionServiceClient client = ClientFactory.CreateComplaintExecutionClient())
            {
                CancelComplaintExecution(client);
            }

            return null;
        }

        private void CancelComplaintExecution(ComplaintExecutionServiceClient client)
        {
            client.CancelComplaintExecution(this.ReductionId, this.ExecutorId);
        }
    }
}
