using System;
using System.Linq;
using System.Web.Script.Serialization;
using ORM;
using ORM.Common;
using ORM.Engine;
using ORM.Engine.Fetchers;
using ORM.Engine.Joins;
using ORM.Engine.OrderBy;
using ORM.Engine.Paginations;
using ORM.Exceptions;
using Security.Common;
using Services.Common.Contracts;

using ZENTANO.Common;

namespace Order.Common.Logic
{
    /// <summary>
    /// Every method here carries NoInlining, so each call keeps its own stack frame and shows up by
    /// name in stack traces and profilers.
    /// </summary>
    public static class ContractsLogic
    {
        #region Publication

		/// <summary>
		/// ロット参加者に契約書ひな形を署名し送信する
		/// </summary>
		/// <param name="contractID">契約ID</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string SignAndSendContractTemplateForParticipant(int contractID)
		{
			var contract = Contract.GetContract(contractID);

			// Only a project being formed, with its document and price, goes to the participant;
			// otherwise the message says why not.
			if (!contract.CanSendContractToParticipant || !contract.CheckContractCanBeSent)
			{
				return "Проект контракта не может быть направлен участнику";
			}

			contract.ContractSendByCustomer = SessionContext.GetTimestamp();
			contract.ContractState = ContractState.Отправлено_участнику_на_подпись;

			// The sending leaves its action, which the participant's signing or rejection takes over.
			var action = ContractAction.New();
			contract.InitiateForSigning(action);
			action.Save();
			contract.Save();

			return null;
		}

		/// <summary>
		/// ロット参加者が契約書ひな形に署名する
		/// </summary>
		/// <param name="contractID">契約ID</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string SignContractTemplateForParticipant(int contractID, bool isForDelayPublication = false)
		{
			var contract = Contract.GetContract(contractID);

			var validationResult = contract.CanSignContract();
			if (!validationResult.CanExecute)
			{
				return validationResult.MessageFormat.Format().DumpItems();
			}

			contract.Подписан_участником();

			return null;
		}

		/// <summary>
		/// 顧客が契約書ひな形を拒否する
		/// </summary>
		/// <param name="contractID">契約ID</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string RejectContractByCustomer(int contractID)
		{
			var contract = Contract.GetContract(contractID);

			// The customer rejects the project only in its turn to conclude the contract.
			if (!ContractState.CustomerConclusionStates.Contains(contract.ContractState))
			{
				return "Контракт не находится в состоянии, допускающем отклонение заказчиком";
			}

			contract.ContractState = ContractState.Отклонен_заказчиком;
			contract.Save();

			return null;
		}

		/// <summary>
		/// This takes a reductionCancelContractID rather than a contract ID, so passing a contract
		/// ID here would address a different record.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string DeclareParticipantAsAvoidedSigning(int reductionCancelContractID)
		{
			var reductionCancelContract = BaseObject.LoadObject<ReductionCancelContract>(reductionCancelContractID);

			if (!reductionCancelContract.IsParticipantAvoidedSigning())
			{
				return "Причина отказа не является уклонением участника от заключения контракта";
			}

			reductionCancelContract.Publish();

			return null;
		}

		/// <summary>
		/// Declares an evader the participant who got a credit: its credit organization and the
		/// participant are told, then the contract's protocol not yet published is published.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string DeclareParticipantWithCreditAsAvoidedSigning(int contractID)
		{
			var contract = Contract.GetContract(contractID);
			var reductionCancelContract = contract.ReductionCancelContracts.OfType<ReductionCancelContract>()
			                                      .LastOrDefault(r => r.DatePublish == null);

			if (reductionCancelContract == null || !reductionCancelContract.Заказчик_признает_уклонистом_участника_получившего_кредит())
			{
				return "Участник, получивший кредит, не может быть признан уклонившимся по этому контракту";
			}

			reductionCancelContract.SendMessage_Заказчик_признает_уклонистом_участника_получившего_кредит();
			reductionCancelContract.SendSMS_Заказчик_признает_уклонистом_участника_получившего_кредит();

			return DeclareParticipantAsAvoidedSigning(reductionCancelContract.ID);
		}

		/// <summary>
		/// Records the change of the contract's published evasion protocol and places it in the
		/// registry again; the contract keeps its state.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string EditDeclaringParticipantAsAvoidedSigning(int contractID)
		{
			var contract = Contract.GetContract(contractID);
			var reductionCancelContract = contract.ReductionCancelContracts.OfType<ReductionCancelContract>()
			                                      .LastOrDefault(r => r.DatePublish != null && r.IsParticipantAvoidedSigning());

			if (reductionCancelContract == null)
			{
				return "По контракту не размещен протокол признания участника уклонившимся";
			}

			contract.AddAction(ContractActionType.EditingContractCancel, reductionCancelContract.RejectReason, contract.ContractState);
			contract.Save();
			reductionCancelContract.AddReductionCancelContractIntegrationAction();

			return null;
		}

		/// <summary>
		/// Publishes the customer's refusal; with onlyPublishThisOne false the refusals of the
		/// participant's other contracts of the procedure are made and published too.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string CancelContract(int reductionCancelContractID, int userId, bool onlyPublishThisOne)
		{
			var reductionCancelContract = BaseObject.LoadObject<ReductionCancelContract>(reductionCancelContractID);

			reductionCancelContract.Publish(onlyPublishThisOne, userId);

			return null;
		}

		/// <summary>
		/// Terminates the contract on its termination request; a contract that cannot be
		/// terminated throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void TerminateContract(int contractId)
		{
			var contract = Contract.GetContract(contractId);

			if (!contract.CanTerminate())
			{
				throw new InvalidOperationException("Контракт не может быть расторгнут");
			}

			contract.Terminate(RequestForContractTermination.GetRequestForContractTermination(contractId));
		}

		/// <summary>
		/// Publishes the participant's refusal and records it on the contract, which takes the
		/// state of the participant's refusal.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void PublishReductionParticipantCancelContract(int reductionParticipantCancelContractId, int participantUserId)
		{
			var participantCancelContract = BaseObject.LoadObject<ReductionParticipantCancelContract>(reductionParticipantCancelContractId);

			participantCancelContract.Publish(participantUserId);

			participantCancelContract.Contract.AddAction(ContractActionType.ContractCancelByParticipant, participantCancelContract.RejectReason);
			participantCancelContract.Contract.Save();
		}

		#endregion
	}
}
