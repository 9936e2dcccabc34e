/*
 * Approves a judgement through the complaint execution service. Execute opens a client from
 * ClientFactory and passes ReductionId and ExecutorId to it. The using block disposes the client
 * even when the call throws. Execute returns null, so callers get no result from it.
 */
using System;

using ORM.Engine;
using SecurityService.Client.ComplaintExecutionService;
using Order.Domain.DocumentModel;
using SecurityService.Client;

namespace Order.Common.Commands.ComplaintExecution
{
    [Serializable]
    public class ApproveJudgementCommand : ICommand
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
                ApproveJudgement(client);
            }

            return null;
        }

        private void ApproveJudgement(ComplaintExecutionServiceClient client)
        {
            client.ApproveJudgement(this.ReductionId, this.ExecutorId);
        }
    }
}
