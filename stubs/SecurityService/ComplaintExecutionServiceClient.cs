// Stands in for the platform's complaint execution service and its client (SecurityService.Client.ComplaintExecutionService):
// the service keeps, per reduction, the complaint executions created for it in memory, and the client calls it directly.
using System;
using System.Collections.Generic;
using System.Linq;
using SecurityService.Contract.ComplaintExecution;
using SecurityService.Contract.ComplaintExecutionService.Dto.Request;
using SecurityService.Contract.ComplaintExecutionService.Dto.Response;

namespace SecurityService.Client.ComplaintExecutionService
{
	/// <summary>One complaint execution as the service keeps it.</summary>
	public class ComplaintExecutionRecord
	{
		public int Id { get; set; }
		public int ReductionId { get; set; }
		public int[] ActionIds { get; set; }
		public string Comment { get; set; }
		public bool ExtendSubmissionEndDate { get; set; }
		public bool RescindReduction { get; set; }
		public bool ReturnRequestsToParticipants { get; set; }
		public bool KeepDates { get; set; }
		public int? MinDaysToRequestConsiderationStartDate { get; set; }
		public bool WorkdaysConsiderationDate { get; set; }
		public int? MinDaysToResultsProtocolPublicationDate { get; set; }
		public bool WorkdaysResultsProtocolPublicationDate { get; set; }
		public int? DaysToReblocking { get; set; }
		public bool WorkdaysReblockingDate { get; set; }
		public int? ReasonTypeId { get; set; }
		public bool SendProtocolReplacedNotifications { get; set; }
		public bool ResetByOperator { get; set; }
		public string CheckResultNumber { get; set; }
		public string PrescriptionNumber { get; set; }
		public int? AuthorityTypeId { get; set; }
		public string Foundation { get; set; }
		public DateTime? DecisionDate { get; set; }
		public List<string> AttachedDocs { get; } = new List<string>();
		public List<string> Decommendations { get; } = new List<string>();
		public DateTime CreatedDate { get; set; }
		public DateTime? ConsiderationBeginDate { get; set; }
		public int? ConsideringExecutorId { get; set; }
		public bool IsAvailableForOperator { get; set; }
		public bool JudgementDecided { get; set; }
		public bool IsExecuted { get; set; }
		public bool IsCancelled { get; set; }
		public int? LastExecutorId { get; set; }

		/// <summary>Neither executed nor cancelled: it holds its reduction.</summary>
		public bool IsActive => !IsExecuted && !IsCancelled;

		/// <summary>Action 11 (изменено решение суда) asks for a judgement to be considered.</summary>
		public bool HasJudgement => ActionIds.Contains(11);
	}

	public class ComplaintExecutionServiceClient : IDisposable
	{
		private static readonly List<ComplaintExecutionRecord> _records = new List<ComplaintExecutionRecord>();
		private static readonly object _lock = new object();

		/// <summary>Every complaint execution the service holds (for callers that inspect the state).</summary>
		public static IList<ComplaintExecutionRecord> Records { get { lock (_lock) return _records.ToList(); } }

		public static void Reset() { lock (_lock) _records.Clear(); }

		private static ComplaintExecutionRecord Active(int reductionId) =>
			_records.LastOrDefault(r => r.ReductionId == reductionId && r.IsActive);

		private static ComplaintExecutionRecord ById(int id) =>
			_records.FirstOrDefault(r => r.Id == id) ?? throw new InvalidOperationException("Исполнение жалобы " + id + " не найдено");

		private static ComplaintExecutionRecord RequireActive(int reductionId) =>
			Active(reductionId) ?? throw new InvalidOperationException("Для заявки на сокращение " + reductionId + " нет исполнения жалобы");

		public int CreateComplaintExecution(int reductionId, int[] actionIds, string comment, bool extendSubmissionEndDate,
			bool rescindReduction, bool returnRequestsToParticipants, bool keepDates, int? minDaysToRequestConsiderationStartDate,
			bool workdaysConsiderationDate, int? minDaysToResultsProtocolPublicationDate, bool workdaysResultsProtocolPublicationDate,
			int? daysToReblocking, bool workdaysReblockingDate, int? reasonTypeId, bool sendProtocolReplacedNotifications, bool resetByOperator)
		{
			lock (_lock)
			{
				var record = new ComplaintExecutionRecord
				{
					Id = _records.Count == 0 ? 1 : _records.Max(r => r.Id) + 1,
					ReductionId = reductionId,
					ActionIds = actionIds ?? new int[0],
					Comment = comment,
					ExtendSubmissionEndDate = extendSubmissionEndDate,
					RescindReduction = rescindReduction,
					ReturnRequestsToParticipants = returnRequestsToParticipants,
					KeepDates = keepDates,
					MinDaysToRequestConsiderationStartDate = minDaysToRequestConsiderationStartDate,
					WorkdaysConsiderationDate = workdaysConsiderationDate,
					MinDaysToResultsProtocolPublicationDate = minDaysToResultsProtocolPublicationDate,
					WorkdaysResultsProtocolPublicationDate = workdaysResultsProtocolPublicationDate,
					DaysToReblocking = daysToReblocking,
					WorkdaysReblockingDate = workdaysReblockingDate,
					ReasonTypeId = reasonTypeId,
					SendProtocolReplacedNotifications = sendProtocolReplacedNotifications,
					ResetByOperator = resetByOperator,
					CreatedDate = DateTime.Now
				};
				_records.Add(record);
				return record.Id;
			}
		}

		public void AddComplaintExecutionAttachedDoc(int complaintExecutionId, string docName, DateTime docDate, string docNumber)
		{
			lock (_lock) ById(complaintExecutionId).AttachedDocs.Add(docName + " № " + docNumber + " от " + docDate.ToShortDateString());
		}

		public void AddComplaintExecutionDecommendation(int complaintExecutionId, DateTime docDate, string courtOrAuthorityName, string docNumber)
		{
			lock (_lock) ById(complaintExecutionId).Decommendations.Add(courtOrAuthorityName + " № " + docNumber + " от " + docDate.ToShortDateString());
		}

		public void UpdateComplaintExecutionCheckResultNumber(int complaintExecutionId, string number) { lock (_lock) ById(complaintExecutionId).CheckResultNumber = number; }
		public void UpdateComplaintExecutionPrescriptionNumber(int complaintExecutionId, string number) { lock (_lock) ById(complaintExecutionId).PrescriptionNumber = number; }
		public void UpdateComplaintExecutionAuthorityType(int complaintExecutionId, int authorityTypeId) { lock (_lock) ById(complaintExecutionId).AuthorityTypeId = authorityTypeId; }
		public void UpdateComplaintExecutionFoundation(int complaintExecutionId, string foundation) { lock (_lock) ById(complaintExecutionId).Foundation = foundation; }
		public void UpdateComplaintExecutionDecisionDate(int complaintExecutionId, DateTime decisionDate) { lock (_lock) ById(complaintExecutionId).DecisionDate = decisionDate; }

		public void CancelComplaintExecution(int reductionId, int executorId)
		{
			lock (_lock)
			{
				var record = RequireActive(reductionId);
				record.IsCancelled = true;
				record.LastExecutorId = executorId;
			}
		}

		public void ApproveJudgement(int reductionId, int executorId)
		{
			lock (_lock)
			{
				var record = RequireActive(reductionId);
				if (!record.HasJudgement || record.JudgementDecided)
					throw new InvalidOperationException("Решение суда по заявке на сокращение " + reductionId + " не ожидает рассмотрения");
				record.JudgementDecided = true;
				record.LastExecutorId = executorId;
			}
		}

		public void ExecuteComplaint(int reductionId, bool isOperator, int executorId, byte[] signature)
		{
			lock (_lock)
			{
				var record = RequireActive(reductionId);
				record.IsExecuted = true;
				record.IsAvailableForOperator = isOperator;
				record.LastExecutorId = executorId;
			}
		}

		public bool IsBlockedByComplaintExecution(int reductionId) { lock (_lock) return Active(reductionId) != null; }

		public bool IsComplaintExecutionConsiderationRequired(int reductionId)
		{
			lock (_lock) { var r = Active(reductionId); return r != null && r.ConsiderationBeginDate == null; }
		}

		public bool IsJudgementConsiderationRequired(int reductionId)
		{
			lock (_lock) { var r = Active(reductionId); return r != null && r.HasJudgement && !r.JudgementDecided; }
		}

		public ComplaintExecutionInfo GetComplaintExecutionInfo(int reductionId)
		{
			lock (_lock)
			{
				var r = Active(reductionId);
				if (r == null)
					return new ComplaintExecutionInfo();
				return new ComplaintExecutionInfo
				{
					ConsiderationBeginDate = r.ConsiderationBeginDate,
					ConsiderationMinBeginDate = r.CreatedDate.Date.AddDays(r.MinDaysToRequestConsiderationStartDate ?? 0),
					IsBlockedByComplaintExecution = true,
					IsComplaintExecutionConsiderationRequired = r.ConsiderationBeginDate == null,
					IsJudgementConsiderationRequired = r.HasJudgement && !r.JudgementDecided,
					IsAllowedToStartFirstPartConsideration = r.ConsiderationBeginDate != null,
					DateResetType = r.KeepDates ? DateResetType.KeepDates : r.ResetByOperator ? DateResetType.ByOperator : DateResetType.Reset,
					ExtendSubmissionEndDate = r.ExtendSubmissionEndDate,
					RescindReduction = r.RescindReduction,
					MinDaysToRequestConsiderationStartDate = r.MinDaysToRequestConsiderationStartDate,
					WorkdaysConsiderationDate = r.WorkdaysConsiderationDate,
					IsProtocolReplacementRequired = r.SendProtocolReplacedNotifications,
					Comment = r.Comment
				};
			}
		}

		public LotParticipantsInfo GetLotParticipantsInfo(int reductionId, object protocolType)
		{
			lock (_lock)
			{
				var r = Active(reductionId);
				return new LotParticipantsInfo { ReductionId = reductionId, ProtocolType = protocolType, ReturnRequestsToParticipants = r != null && r.ReturnRequestsToParticipants };
			}
		}

		public ComplaintExecutionResponse StartConsideringComplaint(ConsideringComplaintExecutionRequest request)
		{
			lock (_lock)
			{
				var r = Active(request.ReductionId);
				if (r == null)
					return ComplaintExecutionResponse.Fail("Для заявки на сокращение " + request.ReductionId + " нет исполнения жалобы");
				if (r.ConsiderationBeginDate != null)
					return ComplaintExecutionResponse.Fail("Рассмотрение уже начато");
				if (request.Signature == null || request.Signature.Length == 0)
					return ComplaintExecutionResponse.Fail("Команда не подписана");
				r.ConsiderationBeginDate = DateTime.Now;
				r.IsAvailableForOperator = request.IsAvailableForOperator;
				r.ConsideringExecutorId = request.AvailableForUser;
				return ComplaintExecutionResponse.Ok();
			}
		}

		public ComplaintExecutionResponse RejectApplicationOnReductionByJudgement(RejectComplaintExecutionByJudgementRequest request)
		{
			lock (_lock)
			{
				var r = Active(request.RejectedReductionId);
				if (r == null || !r.HasJudgement || r.JudgementDecided)
					return ComplaintExecutionResponse.Fail("Решение суда по заявке на сокращение " + request.RejectedReductionId + " не ожидает рассмотрения");
				if (request.Signature == null || request.Signature.Length == 0)
					return ComplaintExecutionResponse.Fail("Команда не подписана");
				r.JudgementDecided = true;
				r.IsCancelled = true;
				r.Comment = request.RejectionComment;
				r.LastExecutorId = request.ExecutorId;
				return ComplaintExecutionResponse.Ok();
			}
		}

		/// <summary>
		/// Close, Abort and Dispose do nothing in this stub, unlike a WCF client built on
		/// ClientBase, where Close ends the channel gracefully, Abort tears it down at once, and
		/// Dispose closes it.
		/// </summary>
		public void Close() { }

		public void Abort() { }

		public void Dispose() { }
	}
}

namespace SecurityService.Client
{
	using SecurityService.Client.ComplaintExecutionService;

	/// <summary>Creates the clients of the platform's services.</summary>
	public static class ClientFactory
	{
		public static ComplaintExecutionServiceClient CreateComplaintExecutionClient() => new ComplaintExecutionServiceClient();
	}
}

namespace SecurityService.Contract.ComplaintExecution
{
	/// <summary>How the dates of a reduction are reset by a complaint execution.</summary>
	public enum DateResetType { Reset = 0, KeepDates = 1, ByOperator = 2 }

	[Serializable]
	public class ComplaintExecutionInfo
	{
		public DateTime? ConsiderationBeginDate { get; set; }
		public DateTime ConsiderationMinBeginDate { get; set; }
		public bool IsBlockedByComplaintExecution { get; set; }
		public bool IsComplaintExecutionConsiderationRequired { get; set; }
		public bool IsJudgementConsiderationRequired { get; set; }
		public bool IsAllowedToStartFirstPartConsideration { get; set; }
		public DateResetType DateResetType { get; set; }
		public bool ExtendSubmissionEndDate { get; set; }
		public bool RescindReduction { get; set; }
		public int? MinDaysToRequestConsiderationStartDate { get; set; }
		public bool? WorkdaysConsiderationDate { get; set; }
		public bool IsProtocolReplacementRequired { get; set; }
		public string Comment { get; set; }
	}

	[Serializable]
	public class LotParticipantsInfo
	{
		public int ReductionId { get; set; }
		public object ProtocolType { get; set; }
		public bool ReturnRequestsToParticipants { get; set; }
	}
}

namespace SecurityService.Contract.ComplaintExecutionService.Dto.Request
{
	[Serializable]
	public class ConsideringComplaintExecutionRequest
	{
		public int ReductionId { get; set; }
		public bool IsAvailableForOperator { get; set; }
		public int AvailableForUser { get; set; }
		public byte[] Signature { get; set; }
	}

	[Serializable]
	public class RejectComplaintExecutionByJudgementRequest
	{
		public Guid JudgementDocumentGuid { get; set; }
		public string RejectionComment { get; set; }
		public int RejectedReductionId { get; set; }
		public int ExecutorId { get; set; }
		public byte[] Signature { get; set; }
	}
}

namespace SecurityService.Contract.ComplaintExecutionService.Dto.Response
{
	[Serializable]
	public class ComplaintExecutionResponse
	{
		public bool IsSuccess { get; set; }
		public string ErrorMessage { get; set; }

		public static ComplaintExecutionResponse Ok() => new ComplaintExecutionResponse { IsSuccess = true };
		public static ComplaintExecutionResponse Fail(string message) => new ComplaintExecutionResponse { IsSuccess = false, ErrorMessage = message };
	}
}
