/*
 * Wraps a contract-logic call in a serializable ICommand. The command carries a cancel-contract id
 * and a participant user id, and Execute passes both to
 * ContractsLogic.PublishReductionParticipantCancelContract. Any exception is caught and turned
 * into a CommandResult, so callers check the result's Exception text instead of catching.
 */
using System;
using Order.Common.Logic;
using ZENTANO.Common.Config;
using ORM.Engine;
using Services.Common;
using SignatureValidationService.Contract;

namespace Order.Common.Commands
{
    public class ContractCommands
    {
        /// <summary>
        /// Exception stays null after a successful Execute. After a failure it holds only
        /// ex.Message, so the exception type and stack trace are not carried back.
        /// </summary>
        [Serializable]
        public class CommandResult
        {
            public string Exception { get; set; }
        }

        [Serializable]
        public class PublishReductionParticipantCancelContractCommand : ICommand
        {
            public int ReductionParticipantCancelContractId { get; set; }

            public int ParticipantUserId { get; set; }

            /// <summary>
            /// Leaves both ids at zero, so set them through the properties before Execute runs.
            /// </summary>
            public PublishReductionParticipantCancelContractCommand()
            {
            }

            public PublishReductionParticipantCancelContractCommand(int reductionParticipantCancelContractId,
                int participantUserId)
            {
                ReductionParticipantCancelContractId = reductionParticipantCancelContractId;
                ParticipantUserId = participantUserId;
            }

            /// <summary>
            /// Publishes the participant's refusal; a failure comes back as the result's Exception
            /// text.
            /// </summary>
            public object Execute()
            {
                try
                {
                    ContractsLogic.PublishReductionParticipantCancelContract(ReductionParticipantCancelContractId, ParticipantUserId);
                    return new CommandResult();
                }
                catch (Exception ex)
                {
                    return new CommandResult { Exception = ex.Message };
                }
            }
        }
    }
}
