using ORM.Engine.Belonging;
using ORM.Engine.Fetchers;
using ORM.Engine.Filters;
using ORM.Exceptions;

using ZENTANO.Common;
using Security.Common;
using Services.Common;
using Services.Common.Model;
using ORM;
using ORM.Engine;
using ORM.Engine.OrderBy;
using Services.CustomerEds.Common.Contracts;
using Services.CustomerEds.Common.Model;
using SignatureValidationService.Contract.Interfaces;
using SignatureValidationService.Contract.Model;
using Order.Common.Logic;
using System;
using System.Linq;

namespace Order.Common.Logic
{
	/// <summary>
	/// The Can.../Check... methods report through an out errorMessage, while the Publish... methods
	/// return a string.
	/// </summary>
	public static class ReductionProtocolsLogic
	{
		/// <summary>
		/// Other assemblies copy this public const into their own code when they compile, so after
		/// changing it they must be rebuilt to see the new value.
		/// </summary>
		public const int CountDaysFromDatePublicationDeadlineExpires = 13;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool CanPublishProtocolQuery(int reductionProtocolID, out string errorMessage)
		{
			// errorMessage is null when the result is true, so callers can treat null as meaning
			// no error.
			var protocol = LoadProtocol(reductionProtocolID, out errorMessage);
			return protocol != null
				&& protocol.Reduction.Вопрос_Можно_ли_подать_протокол_рассмотрения_заявок(out errorMessage, protocol)
				&& CheckLotParticipants(protocol, out errorMessage);
		}

		/// <summary>
		/// Publishes the first protocol with its print form: the applications are admitted or not by the
		/// commission's decisions. Returns the reason it is not published, or null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string PublishProtocolQuery(int reductionProtocolID, int documentFileID)
		{
			string errorMessage;
			if (!CanPublishProtocolQuery(reductionProtocolID, out errorMessage))
				return errorMessage;

			return Publish(reductionProtocolID, documentFileID, CommissionResult.Допущен_к_участию,
				LotParticipantStatus.Первая_часть_соответствует, LotParticipantStatus.Первая_часть_не_соответствует, reduction =>
				{
					// Two admitted go to the trading; one admitted has his second part considered (ч. 2 ст. 71 44-ФЗ).
					var admitted = reduction.Допущенные_заявки_на_участие.Count;
					reduction.QueryProtocolPublishDate = DateTime.Now;
					reduction.State = admitted > 1 ? ReductionState.Ожидает_начала_торгов
						: admitted == 1 ? ReductionState.Подведение_итогов
						: ReductionState.Завершена_без_заключения_контрактов;
				});
		}

		/// <summary>
		/// Every application the protocol considers is in it, each with the commission's decision.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool CheckProtocolResultLotParticipants(int reductionProtocolID, out string errorMessage)
		{
			var protocol = LoadProtocol(reductionProtocolID, out errorMessage);
			return protocol != null && CheckLotParticipants(protocol, out errorMessage);
		}

		/// <summary>
		/// As for the final protocol, and the protocol holds the one application.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool CheckSingleRequestProtocolLotParticipants(int reductionProtocolID, out string errorMessage)
		{
			var protocol = LoadProtocol(reductionProtocolID, out errorMessage);
			if (protocol == null || !CheckLotParticipants(protocol, out errorMessage))
				return false;
			errorMessage = protocol.ProtocolLotParticipants.Count == 1 ? null : "В протоколе должна быть одна заявка";
			return errorMessage == null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool CanPublishSingleRequestProtocol(int reductionProtocolID, out string errorMessage)
		{
			var protocol = LoadProtocol(reductionProtocolID, out errorMessage);
			return protocol != null
				&& protocol.Reduction.CanCreateSingleRequestProtocol(protocol, out errorMessage)
				&& CheckSingleRequestProtocolLotParticipants(reductionProtocolID, out errorMessage);
		}

		/// <summary>
		/// Publishes the single request protocol: a conforming application wins.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string PublishSingleRequestProtocol(int reductionProtocolID, int documentFileID)
		{
			string errorMessage;
			if (!CanPublishSingleRequestProtocol(reductionProtocolID, out errorMessage))
				return errorMessage;

			return Publish(reductionProtocolID, documentFileID, CommissionResult.Соответствует_требованиям,
				LotParticipantStatus.Вторая_часть_соответствует, LotParticipantStatus.Вторая_часть_не_соответствует, reduction =>
				{
					reduction.SingleProtocolPublishDate = DateTime.Now;
					SetWinner(reduction);
				});
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool CanPublishProtocolResult(int reductionProtocolID, out string errorMessage)
		{
			var protocol = LoadProtocol(reductionProtocolID, out errorMessage);
			return protocol != null
				&& protocol.Reduction.Вопрос_Можно_ли_подать_итоговый_протокол(out errorMessage, protocol)
				&& CheckLotParticipants(protocol, out errorMessage);
		}

		/// <summary>
		/// Publishes the final protocol: second parts conform or not by the commission's decisions, the best
		/// offer among the conforming wins.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string PublishProtocolResult(int reductionProtocolID, int documentFileID)
		{
			string errorMessage;
			if (!CanPublishProtocolResult(reductionProtocolID, out errorMessage))
				return errorMessage;

			return Publish(reductionProtocolID, documentFileID, CommissionResult.Соответствует_требованиям,
				LotParticipantStatus.Вторая_часть_соответствует, LotParticipantStatus.Вторая_часть_не_соответствует, reduction =>
				{
					reduction.ResultProtocolPublishDate = DateTime.Now;
					SetWinner(reduction);
				});
		}

		/// <summary>
		/// Copies the protocol's data and the commission's decisions into its copy for the delayed publication.
		/// Returns the reason it is not copied, or null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string SynchronizeDelayedPublicationProtocolCopy(int sourceReductionProtocolID, int destinationReductionProtocolID)
		{
			string errorMessage;
			var source = LoadProtocol(sourceReductionProtocolID, out errorMessage);
			var destination = LoadProtocol(destinationReductionProtocolID, out errorMessage);
			if (source == null || destination == null)
				return errorMessage;
			if (!destination.IsDelayedPublicationCopy)
				return "Протокол не является копией для отложенной публикации";

			destination.ProtocolNumber = source.ProtocolNumber;
			destination.ProtocolDate = source.ProtocolDate;
			destination.Commission = source.Commission;
			destination.CommissionResolutionType = source.CommissionResolutionType;
			destination.DelayedPublicationDate = source.DelayedPublicationDate;
			foreach (ProtocolLotParticipant sourceParticipant in source.ProtocolLotParticipants)
			{
				var participant = destination.ProtocolLotParticipants.Cast<ProtocolLotParticipant>().FirstOrDefault(p => p.LotParticipant == sourceParticipant.LotParticipant);
				if (participant == null)
					destination.ProtocolLotParticipants.Add(participant = new ProtocolLotParticipant { ReductionProtocol = destination, LotParticipant = sourceParticipant.LotParticipant });
				participant.CommissionResult = sourceParticipant.CommissionResult;
				participant.Comment = sourceParticipant.Comment;
			}
			destination.Save();
			return null;
		}

		/// <summary>
		/// The days the customer has to send the contract project to the operator after the final protocol: five
		/// (ч. 2 ст. 70 44-ФЗ, ч. 2 ст. 41.12 94-ФЗ, see LawText); none without an admitted application or under
		/// another law.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string GetDaysNumberForSendingContractToOperator(int allowedRequestsCount, FederalLaw federalLaw)
		{
			return allowedRequestsCount > 0 && federalLaw != null && (federalLaw.ID == (int)FederalLaws.FZ44 || federalLaw.ID == 94) ? "5" : null;
		}

		/// <summary>The stored protocol of a procedure, or null with the reason.</summary>
		private static ReductionProtocol LoadProtocol(int reductionProtocolID, out string errorMessage)
		{
			var protocol = BaseObject.LoadObject<ReductionProtocol>(reductionProtocolID);
			errorMessage = protocol == null || protocol.Reduction == null ? "Протокол не найден" : null;
			return errorMessage == null ? protocol : null;
		}

		private static bool CheckLotParticipants(ReductionProtocol protocol, out string errorMessage)
		{
			var participants = protocol.ProtocolLotParticipants.Cast<ProtocolLotParticipant>().ToList();
			errorMessage = protocol.GetUnconsideredLotParticipants().Any() ? "Рассмотрены не все заявки"
				: participants.Count == 0 ? "В протоколе нет заявок"
				: participants.Any(p => p.CommissionResult == null) ? "Не по всем заявкам принято решение комиссии"
				: null;
			return errorMessage == null;
		}

		/// <summary>
		/// Publishes the protocol with the print form: each application takes the status the commission's decision
		/// gives (positive or not), then the procedure moves on and is saved.
		/// </summary>
		private static string Publish(int reductionProtocolID, int documentFileID, CommissionResult positive,
			LotParticipantStatus positiveStatus, LotParticipantStatus negativeStatus, System.Action<Reduction> moveOn)
		{
			var protocol = BaseObject.LoadObject<ReductionProtocol>(reductionProtocolID);
			var printForm = BaseObject.LoadObject<DocumentFile>(documentFileID);
			if (printForm == null)
				return "Не найдена печатная форма протокола";

			foreach (ProtocolLotParticipant participant in protocol.ProtocolLotParticipants)
			{
				participant.LotParticipant.Status = positive != null && participant.CommissionResult.ObjectID == positive.ObjectID ? positiveStatus : negativeStatus;
				participant.LotParticipant.Save();
			}

			protocol.PrintFormFile = printForm;
			protocol.PublicationDate = DateTime.Now;
			protocol.Status = CommonState.ByName(CommonState.PLACED_STATE);
			protocol.Save();

			var reduction = protocol.Reduction;
			moveOn(reduction);
			reduction.SaveAndSynchProcedure();
			return null;
		}

		/// <summary>The best offer among the conforming applications wins; without one the procedure ends without contracts.</summary>
		private static void SetWinner(Reduction reduction)
		{
			var winner = reduction.Победитель;
			if (winner != null)
				reduction.Появился_победитель(winner);
			else
				reduction.State = ReductionState.Завершена_без_заключения_контрактов;
		}
	}
}
