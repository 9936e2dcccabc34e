/*
 * Sends a signed request to the complaint execution service to reject a reduction application on
 * the basis of a court judgement. Execute opens a service client for this single call and disposes
 * of it afterwards. A missing response throws a plain Exception, and an unsuccessful one throws
 * LogicalException carrying the service's error message; otherwise null is returned.
 */
using System;
using System.ServiceModel;
using ORM.Engine;
using SecurityService.Client.ComplaintExecutionService;
using SecurityService.Contract.ComplaintExecutionService.Dto.Request;
using Services.Common.Core.Exceptions;

namespace Order.Common.Commands.ComplaintExecution
{
    /// <summary>
    /// Команда на отклонение вынесенного судебного решения
    /// </summary>
    [Serializable]
    public class RejectComplaintExecutionByJudgementCommand : ICommand
    {
        /// <summary>
        /// Идентификатор заявки на сокращения
        /// </summary>
        public int ReductionId { get; set; }

        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Документ с решением суда
        /// </summary>
        public Guid JudgementDocumentGuid { get; set; }

        /// <summary>
        /// Идентификатор исполнителя в системе биллинга
        /// </summary>
        public int ExecutorId { get; set; }

        /// <summary>
        /// Подпись команды
        /// </summary>
        public byte[] Signature { get; set; }

        public object Execute()
        {
            // The using block disposes of the client even when the call or the response checks
            // throw.
            using (var client = new ComplaintExecutionServiceClient())
            {
                this.Execute(client);
            }

            return null;
        }

        private void Execute(ComplaintExecutionServiceClient client)
        {
            // The request names differ from the command's: Comment is sent as RejectionComment and
            // ReductionId as RejectedReductionId, while the judgement document, executor and
            // signature are passed through unchanged.
            var response = client.RejectApplicationOnReductionByJudgement(new RejectComplaintExecutionByJudgementRequest
            {
                JudgementDocumentGuid = this.JudgementDocumentGuid,
                RejectionComment = this.Comment,
                RejectedReductionId = this.ReductionId,
                ExecutorId = this.ExecutorId,
                Signature = this.Signature
            });

            if (response == null)
                throw new Exception(String.Format("Не удалось отклонить вынесенное решение суда. Сервис не вернул ответ."));

            // A response that arrives but reports failure is turned into a LogicalException,
            // keeping the service's own error text for the caller.
            if (!response.IsSuccess)
                throw new LogicalException(response.ErrorMessage);
        }
    }
}
