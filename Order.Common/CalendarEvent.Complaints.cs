using System;
using System.Collections.Generic;
using System.Linq;

using ORM.Engine;

namespace Order.Common
{
  public partial class CalendarEvent
  {
    /// <summary>
    /// Имя параметра исполнения жалобы, в котором хранится ID приостановки процедуры, снимаемой
    /// отменой.
    /// </summary>
    public const string CancelSuspendParameterName = "CancelSuspend";

    /// <summary>
    /// Ссылка на приостановку процедуры из параметра исполнения жалобы.
    /// </summary>
    public class SuspendReference
    {
      public int ObjectId { get; set; }
    }

    private static IEnumerable<CalendarEventType> Existing(params CalendarEventType[] types)
    {
      return types.Where(t => t != null).ToArray();
    }

    /// <summary>
    /// Виды событий по жалобе: исполнение предписания (квитирование) и его отмена.
    /// </summary>
    private static IEnumerable<CalendarEventType> AvalibleComplaintEventTypes
    {
      get { return Existing(CalendarEventType.ComplaintExecution, CalendarEventType.ComplaintCanceled); }
    }

    /// <summary>
    /// Виды событий по исполнению жалобы.
    /// </summary>
    private static IEnumerable<CalendarEventType> AvalibleComplaintExecutionEventTypes
    {
      get { return Existing(CalendarEventType.ComplaintExecution); }
    }

    /// <summary>
    /// Виды событий, которые создаются по записи об отмене приостановки (связке).
    /// </summary>
    private static IEnumerable<CalendarEventType> bundleOfCalendarComplaintEventTypes
    {
      get { return Existing(CalendarEventType.ComplaintCancel); }
    }

    /// <summary>
    /// Событие создано по отмене приостановки с этим ID: вид события из связки и то же
    /// исполнение жалобы, что у отмены.
    /// </summary>
    public bool IsBundleComplaintCancelEvent(int complaintCancelId)
    {
      if (ComplaintExecution == null || !bundleOfCalendarComplaintEventTypes.Contains(CalendarEventType))
        return false;
      ComplaintCancel cancel = LoadObject<ComplaintCancel>(complaintCancelId);
      return cancel != null && cancel.CompainExecId == ComplaintExecution;
    }

    /// <summary>
    /// Приостановка, снимаемая отменой по жалобе; null, если параметр не задан.
    /// </summary>
    private static SuspendReference GetCancelSuspendCustomParameter(ComplaintExecution complaintExecution)
    {
      object value = CustomParametersManager.GetValue(complaintExecution.CustomParameters, CancelSuspendParameterName);
      if (value == null)
        return null;
      return new SuspendReference { ObjectId = System.Convert.ToInt32(value) };
    }

    /// <summary>
    /// Поданы ли первые части заявок участниками процедуры.
    /// </summary>
    private static bool IsAnyParticipantFirstPartsExists(Reduction reduction)
    {
      return !string.IsNullOrEmpty(reduction.FirstPartParticipantsIDs);
    }

    /// <summary>
    /// События рассмотрения заявок участников по процедуре уже созданы.
    /// </summary>
    private static bool PassedLotParticipantAuctionEventCreation(Reduction reduction)
    {
      CalendarEventType type = CalendarEventType.ConsiderLotParticipant;
      return type != null && GetEventsFor(reduction: reduction, eventType: type).Any();
    }

    /// <summary>
    /// События по договору, от заключения которого отказался победитель: публикация отказа
    /// (с даты последнего отказа) и документ об отказе (через минуту после последнего документа).
    /// </summary>
    private static void AddCancelledDocCalendarEvents(Reduction reduction, Contract contract, ReductionCustomer reductionCustomer)
    {
      DateTime? lastCancel = LastReductionCancelContractDate(contract);
      if (lastCancel != null)
      {
        CreateEvent(CalendarEventType.ReductionCancelContractFile, lastCancel, null, reduction,
                    reductionCustomer: reductionCustomer, contract: contract);
      }

      DateTime? lastCancelFile = LastContractCancelFilesDate(contract);
      if (lastCancelFile != null)
      {
        DateTime date = lastCancelFile.Value.AddSeconds(60);
        CreateEvent(CalendarEventType.ContractCancelFile, date, date, reduction,
                    reductionCustomer: reductionCustomer, contract: contract);
      }
    }
  }
}
