/*
 * Asks the complaint execution service to start considering a complaint for a reduction
 * application, through a client opened and disposed of for this single call. A null response
 * throws a plain Exception, and a response with IsSuccess false throws LogicalException with the
 * service's message; on success Execute returns null.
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
    /// Команда на начало процесса исполнения жалобы
    /// </summary>
    [Serializable]
    public class StartComplaintExecutionCommand : ICommand
    {
        /// <summary>
        /// Идентификатор заявки на сокращение
        /// </summary>
        public int ReductionId { get; set; }

        /// <summary>
        /// Признак действия от лица оператора
        /// </summary>
        public bool IsOperator { get; set; } = true;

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
            using (var client = new ComplaintExecutionServiceClient())
            {
                this.Execute(client);
            }

            return null;
        }

        private void Execute(ComplaintExecutionServiceClient client)
        {
            // IsOperator is sent as IsAvailableForOperator and ExecutorId as AvailableForUser;
            // since IsOperator defaults to true, a command built without setting it marks the
            // consideration as available to the operator.
            var response = client.StartConsideringComplaint(new ConsideringComplaintExecutionRequest
            {
                ReductionId = this.ReductionId,
                IsAvailableForOperator = this.IsOperator,
                AvailableForUser = this.ExecutorId,
                Signature = this.Signature
            });

            // An absent response is reported separately from a failed one, so the caller can tell
            // a missing reply from a refusal by the service.
            if (response == null)
                throw new Exception(String.Format("Не удалось начать исполнение заявки на сокращение. Сервис не вернул ответ."));

            if (!response.IsSuccess)
                throw new LogicalException(response.ErrorMessage);
        }
    }
}
