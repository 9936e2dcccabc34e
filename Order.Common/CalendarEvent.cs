/*
 * Creates the calendar events that the order system attaches to a reduction, its contracts,
 * complaint executions and clarification requests, and moves those events through their statuses.
 * Most public static methods react to one business step: they check IsEventAllowed, pick a
 * CalendarEventType and a begin/expiration pair from dates on the related objects, and funnel into
 * CreateEvent, which fills defaults and saves. Status changes go through MarkAsPerformed,
 * CloseEvent or ChangeStatuses; only the first two persist, while ChangeStatuses and CloseEvents
 * change objects in memory. Queries are built as Filter criteria and read through GetCollection,
 * mostly via GetEventsFor, and the static type and status arrays decide which events those queries
 * match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Diagnostics;

using ORM.Engine;
using Order.Common.Commands.CustomParameterCommands;
using Process = ORM.Engine.Process;

namespace Order.Common
{
  [Serializable]
  public partial class CalendarEvent : BaseObject
  {
    /// <summary>
    /// Builds a new PathsCollection on every read, so a caller that adds paths to the result does
    /// not change what the next caller gets. MarksAsPerformed uses it to load events together with
    /// these related objects.
    /// </summary>
    public static PathsCollection AllBaseAttributes
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        PathsCollection allAttributes = new PathsCollection("ID", "CustomerManager", "Participant", "CustomerDigitCertificate",
                                                            "ParticipantDigitCertificate", "Reduction", "Contract", "RequestForClarificationDoc", "ComplaintExecution");
        return allAttributes;
      }
    }

    /// <summary>
    /// Unlike AllBaseAttributes, this is one shared instance held in a static field, so a change
    /// made through it is seen by every later user.
    /// </summary>
    public static PathsCollection MinimalReturnAttributes = new PathsCollection("Reduction.Created", "Contract.UpdateDate");

    public int ID { get; set; }

    public CalendarEventType CalendarEventType { get; set; }

    public CalendarEventStatus CalendarEventStatus { get; set; }

    public DateTime CreationDate { get; set; }

    public DateTime BeginDate { get; set; }

    public DateTime? WarningDate { get; set; }

    public DateTime? ExpirationDate { get; set; }

    public DateTime? PerformanceDate { get; set; }

    public Customer CustomerManager { get; set; }

    public ReductionCustomer ReductionCustomer { get; set; }

    public Participant Participant { get; set; }

    public CustomerDigitCertificate CustomerDigitCertificate { get; set; }

    public ParticipantDigitCertificate ParticipantDigitCertificate { get; set; }

    public Reduction Reduction { get; set; }

    public Contract Contract { get; set; }

    public RequestForClarificationDoc RequestForClarificationDoc { get; set; }

    public ComplaintExecution ComplaintExecution { get; set; }

    public bool IsExpirationDateUpdated { get; set; }

    #region Классы событий

    //события относящиеся к действиям с торгом и заявителем
    public static CalendarEventType[] ProtocolEventTypes = 
      new CalendarEventType[] { CalendarEventType.QueryProtocolPublished, CalendarEventType.TradeProtocolPublished, CalendarEventType.ResultProtocolPublished };
    //события относящиеся к договорам
    public static CalendarEventType[] ContractEventTypes = 
      new CalendarEventType[] { CalendarEventType.ProtocolExpired, CalendarEventType.СlarificationExpired, CalendarEventType.ContractProjectConsider, CalendarEventType.SignedContract, CalendarEventType.NotSignedContract };
    //события относящиеся к разъяснениям
    public static CalendarEventType[] ClarificationEventTypes =
      new CalendarEventType[] { CalendarEventType.ClarificationConsider };

    //события, которые нужно закрывать с завершенностью торгов
    public static CalendarEventType[] ContractEventTypesToClose =
      new CalendarEventType[] { CalendarEventType.ProtocolExpired, CalendarEventType.СlarificationExpired, CalendarEventType.ContractProjectConsider, CalendarEventType.NotSignedContract, CalendarEventType.SignedContract };

    #endregion

    #region События выполнения/невыполнения

    //невыполненные статусы событий
    public static CalendarEventStatus[] NotPerformedEventStatuses =
          new CalendarEventStatus[] 
          { 
            CalendarEventStatus.InProgress, 
            CalendarEventStatus.PerformedWithDelay, 
            CalendarEventStatus.Overdue 
          };

    /// <summary>
    /// Loads every event matching the filter with AllBaseAttributes and applies the same transition
    /// as MarkAsPerformed. It takes one timestamp before the loop, so all events processed in one
    /// call get the same day. Each event is saved, including those whose status was neither
    /// InProgress nor Overdue and so was left as it was.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void MarksAsPerformed(IFilter filter)
    {
        BaseCollection<CalendarEvent> events = new BaseCollection<CalendarEvent>();
        events.SetFilter(filter);
        events = GetCollection<CalendarEvent>(events, AllBaseAttributes);
        // Taken once: if the loop runs past midnight, events still get the day the call started.
        DateTime currentDate = DateTime.Now;
        foreach (CalendarEvent calendarEvent in events)
        {
            if (calendarEvent.CalendarEventStatus.Equals(CalendarEventStatus.InProgress))
            {
                calendarEvent.CalendarEventStatus = CalendarEventStatus.Performed;
                // Keeps the event's own clock time on today's date: a BeginDate at 14:30:15 gives
                // a PerformanceDate of today at 14:30:15, and the original begin day is dropped.
                calendarEvent.PerformanceDate = currentDate.Date.Add(new TimeSpan(calendarEvent.BeginDate.Hour, calendarEvent.BeginDate.Minute, calendarEvent.BeginDate.Second));
            }
            else if (calendarEvent.CalendarEventStatus.Equals(CalendarEventStatus.Overdue))
            {
                calendarEvent.CalendarEventStatus = CalendarEventStatus.PerformedWithDelay;
                calendarEvent.PerformanceDate = currentDate.Date.Add(new TimeSpan(calendarEvent.BeginDate.Hour, calendarEvent.BeginDate.Minute, calendarEvent.BeginDate.Second));
            }

            calendarEvent.Save();
        }
    }

    /// <summary>
    /// Помечает событие как выполненное. Если save = true, то сразу сохраняет данные в БД
    /// </summary>
    /// <param name="save"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void MarkAsPerformed(bool save = true)
    {
      // Statuses are compared by ID, not by reference. InProgress becomes Performed and Overdue
      // becomes PerformedWithDelay; Closed, Performed or any other status stays as it is, yet the
      // event is still saved when save is true. Passing save: false lets a caller collect several
      // changes and store them together, as MarkContractsEventsAsPerformed does.
      if (CalendarEventStatus.ID == CalendarEventStatus.InProgress.ID)
      {
        CalendarEventStatus = CalendarEventStatus.Performed;
        // PerformanceDate is today's date plus the time of day of BeginDate: an event that began
        // three days ago at 09:00 and is marked now gets today at 09:00.
        PerformanceDate = DateTime.Now.Date.Add(new TimeSpan(BeginDate.Hour, BeginDate.Minute, BeginDate.Second));
      }
      else if (CalendarEventStatus.ID == CalendarEventStatus.Overdue.ID)
      {
        CalendarEventStatus = CalendarEventStatus.PerformedWithDelay;
        PerformanceDate = DateTime.Now.Date.Add(new TimeSpan(BeginDate.Hour, BeginDate.Minute, BeginDate.Second));
      }

      if (save)
        Save();
    }

    /// <summary>
    /// Sets Closed whatever the current status, including events already performed. With bSave
    /// false the change stays in memory until the caller saves.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CloseEvent(bool bSave = true)
    {
      CalendarEventStatus = CalendarEventStatus.Closed;

      if (bSave)
        Save();
    }

    /// <summary>
    /// Closes and saves each event whose begin day is before today. Times of day are ignored, so an
    /// event that began earlier today, or one whose BeginDate lies in the future, keeps its status.
    /// Each close is its own save.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ClosePastEvents(IEnumerable<CalendarEvent> events)
    {
      DateTime currentDate = DateTime.Now;

      foreach (CalendarEvent calendarEvent in events)
      {
        if (calendarEvent.BeginDate.Date < currentDate.Date)
        {
          calendarEvent.CloseEvent();
        }
      }
    }

    /// <summary>
    /// Меняет статус у указанных событий
    /// </summary>
    /// <param name="calendarEvents"></param>
    /// <param name="status"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ChangeStatuses(IEnumerable<CalendarEvent> calendarEvents, CalendarEventStatus status)
    {
      // Only assigns the status on each object. Nothing is saved here, so a caller that needs the
      // change stored must save the events afterwards, for example through SaveEvents.
      foreach (CalendarEvent calendarEvent in calendarEvents)
      {
        calendarEvent.CalendarEventStatus = status;
      }
    }

    /// <summary>
    /// Меняет статус у указанных событий на "Закрыто"
    /// </summary>
    /// <param name="calendarEvents"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CloseEvents(IEnumerable<CalendarEvent> calendarEvents)
    {
      // Same in-memory behaviour as ChangeStatuses: the events are marked Closed without being
      // written.
      ChangeStatuses(calendarEvents, CalendarEventStatus.Closed);
    }

    #endregion

    #region Создание событий

    /// <summary>
    /// Создает событие для торгов исходя из их статуса.
    /// </summary>
    /// <param name="calendarEventType">Тип события</param>
    /// <param name="beginDate">Дата начала события</param>
    /// <param name="expirationDate">Дата конца события</param>
    /// <param name="reduction">Торги</param>
    /// <param name="сalendarEventStatus">Статус события</param>
    /// <param name="customerManager">Пользователь</param>
    /// <param name="reductionCustomer">Заявитель</param>
    /// <param name="participant">Участник</param>
    /// <param name="contract">Договор</param>
    /// <param name="requestForClarificationDoc">Запрос</param>
    /// <param name="complaintExecution">Жалоба</param>
    /// <param name="createAndSave">Сохранять ли созданное событие</param>
    /// <returns>Возвращает созданное событие (null если событие не создано)</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static CalendarEvent CreateEvent(CalendarEventType calendarEventType,
      DateTime? beginDate = null,
      DateTime? expirationDate = null,
      Reduction reduction = null,
      CalendarEventStatus сalendarEventStatus = null,
      Customer customerManager = null,
      ReductionCustomer reductionCustomer = null,
      Participant participant = null,
      Contract contract = null,
      RequestForClarificationDoc requestForClarificationDoc = null,
      ComplaintExecution complaintExecution = null,
      CustomerDigitCertificate customerDigitCertificate = null,
      ParticipantDigitCertificate participantDigitCertificate = null,
      bool createAndSave = true)
    {
      // Fills a new event from the arguments and applies two defaults: a null beginDate becomes
      // the current time and a null status becomes InProgress. CreationDate is always the current
      // time, and WarningDate and PerformanceDate stay unset. ExpirationDate is taken as given, so
      // it may be null or earlier than BeginDate.
      CalendarEvent calendarEvent = new CalendarEvent();
      calendarEvent.CalendarEventType = calendarEventType;
      calendarEvent.CreationDate = DateTime.Now;
      calendarEvent.BeginDate = beginDate != null ? beginDate.Value : DateTime.Now;
      calendarEvent.ExpirationDate = expirationDate;
      calendarEvent.Reduction = reduction;
      calendarEvent.CalendarEventStatus = сalendarEventStatus != null ? сalendarEventStatus : CalendarEventStatus.InProgress;
      calendarEvent.CustomerManager = customerManager;
      calendarEvent.ReductionCustomer = reductionCustomer;
      calendarEvent.Participant = participant;
      calendarEvent.Contract = contract;
      calendarEvent.RequestForClarificationDoc = requestForClarificationDoc;
      calendarEvent.ComplaintExecution = complaintExecution;
      calendarEvent.CustomerDigitCertificate = customerDigitCertificate;
      calendarEvent.ParticipantDigitCertificate = participantDigitCertificate;

      // With createAndSave false the event is returned unsaved. CreateContractEvent passes this
      // flag through, so its callers can collect events and save them later.
      if (createAndSave)
        calendarEvent.Save();

      // The instance is returned whether or not it was saved; this method itself never returns
      // null.
      return calendarEvent;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static CalendarEvent CreateEvents(CalendarEventType calendarEventType,
      DateTime beginDate,
      DateTime expirationDate,
      Reduction reduction,
      CalendarEventStatus сalendarEventStatus = null,
      Customer customerManager = null,
      ReductionCustomer reductionCustomer = null,
      Participant participant = null,
      Contract contract = null,
      RequestForClarificationDoc requestForClarificationDoc = null,
      ComplaintExecution complaintExecution = null,
      bool createAndSave = true)
    {
      // Creates exactly one event through CreateEvent. Begin and expiration are required here, and
      // both certificate links are always null.
      return CreateEvent(calendarEventType, beginDate, expirationDate, reduction, сalendarEventStatus, customerManager, reductionCustomer, participant, contract,
                                      requestForClarificationDoc, complaintExecution, null, null, createAndSave);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SaveAndClosePastEvents(params CalendarEvent[] calendarEvents)
    {
      // All events are first saved as one collection. Those that began before today are then
      // closed, which saves each of them again. Saving first means that events closed at once are
      // still stored with their initial data.
      SaveEvents(calendarEvents);
      ClosePastEvents(calendarEvents);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SaveEvents(IEnumerable<CalendarEvent> calendarEvents)
    {
        // Copies the events into a List<BaseObject> for SaveCollection; an empty input gives an
        // empty list.
        BaseManager.SaveCollection(new List<BaseObject>(calendarEvents));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static IEnumerable<CalendarEvent> GetEventsFor(
      Reduction reduction = null,
      ReductionCustomer reductionCustomer = null,
      IEnumerable<ReductionCustomer> reductionCustomers = null,
      ComplaintExecution complaintExecution = null,
      Contract contract = null,
      PathsCollection paths = null,
      bool? notPerformed = null,
      CalendarEventType eventType = null,
      IEnumerable<CalendarEventType> eventTypes = null,
      IEnumerable<CalendarEventType> excludeEventTypes = null
    )
    {
      // Builds one Filter from whichever arguments are non-null, each adding its own criterion,
      // and loads the matching events with the given paths. With every argument left null, the
      // filter has no criteria.
      BaseCollection<CalendarEvent> events = new BaseCollection<CalendarEvent>();
      #region  оболочка с настройкой по умолчанию
      // False and null behave the same for notPerformed: no status criterion is added, so all
      // statuses are returned. Only true narrows the query.
      if (notPerformed == null)
        notPerformed = false;

      // A null paths becomes an empty PathsCollection, so GetCollection always receives a
      // collection.
      if (paths == null)
        paths = new PathsCollection();
      #endregion

      Filter filter = new Filter();
      if (reduction != null)
      {
        filter.AddCriterion(Criterion.Create("Reduction", reduction));
      }
      if (reductionCustomer != null)
      {
        filter.AddCriterion(Criterion.Create("ReductionCustomer", reductionCustomer));
      }
      if (reductionCustomers != null)
      {
        // reductionCustomer and reductionCustomers both constrain the ReductionCustomer field;
        // passing both adds two criteria on the same field.
        filter.AddCriterion(Criterion.Create("ReductionCustomer", reductionCustomers, CriterionOperator.In));
      }
      if (complaintExecution != null)
      {
        filter.AddCriterion(Criterion.Create("ComplaintExecution", complaintExecution));
      }
      if (contract != null)
      {
        filter.AddCriterion(Criterion.Create("Contract", contract));
      }
      if (eventType != null)
      {
        filter.AddCriterion(Criterion.Create("CalendarEventType", eventType));
      }
      if (notPerformed == true)
      {
        // NotPerformedEventStatuses holds InProgress, PerformedWithDelay and Overdue, so "not
        // performed" here still matches events that were performed with delay.
        filter.AddCriterion(Criterion.Create("CalendarEventStatus", NotPerformedEventStatuses, CriterionOperator.In));
      }
      // An empty eventTypes or excludeEventTypes sequence is ignored instead of matching nothing.
      // Count() enumerates the sequence once for this check before the criterion uses it.
      if (eventTypes != null && eventTypes.Count() > 0)
      {
        filter.AddCriterion(Criterion.Create("CalendarEventType", eventTypes, CriterionOperator.In));
      }
      if (excludeEventTypes != null && excludeEventTypes.Count() > 0)
      {
        filter.AddCriterion(Criterion.Create("CalendarEventType", excludeEventTypes, CriterionOperator.NotIn));
      }

      events.SetFilter(filter);
      // The collection that GetCollection returns replaces the empty one built above, and callers
      // receive it typed as IEnumerable.
      events = GetCollection<CalendarEvent>(events, paths);
      return events;
    }

    #region Создание событий для конкретных методов

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ProtocolQueryPublished(Reduction reduction)
    {
      // When IsEventAllowed refuses the reduction, no event is created and the caller gets no
      // signal.
      if (!IsEventAllowed(reduction))
        return;

      // The event runs from the query protocol publish date to three days later at the same time:
      // published on day 10 at 15:00, it expires on day 13 at 15:00. The cast and Value throw
      // InvalidOperationException if the publish date is null.
      CreateEvents(CalendarEventType.QueryProtocolPublished,
                   (DateTime)reduction.QueryProtocolPublishDate,
                   reduction.QueryProtocolPublishDate.Value.AddDays(3),
                   reduction,
                   сalendarEventStatus: CalendarEventStatus.InProgress);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ProtocolTradePublished(Reduction reduction)
    {
      if (!IsEventAllowed(reduction))
        return;

      // Same three-day window as ProtocolQueryPublished, based on TradeProtocolPublishDate.
      CreateEvents(CalendarEventType.TradeProtocolPublished,
                    (DateTime)reduction.TradeProtocolPublishDate,
                   reduction.TradeProtocolPublishDate.Value.AddDays(3),
                   reduction,
                   сalendarEventStatus: CalendarEventStatus.InProgress);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ProtocolResultPublished(Reduction reduction)
    {
        if (!IsEventAllowed(reduction))
            return;

        // Same three-day window, based on ResultProtocolPublishDate.
        CreateEvents(CalendarEventType.ResultProtocolPublished,
                     (DateTime)reduction.ResultProtocolPublishDate,
                     reduction.ResultProtocolPublishDate.Value.AddDays(3),
                     reduction,
                     сalendarEventStatus: CalendarEventStatus.InProgress);
    }

    /// <summary>
    /// Метод должен вызываться после опубликования единственного протокола.
    /// Нужен для решения #44200.
    /// </summary>
    /// <param name="reduction"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ProtocolSinglePublished(Reduction reduction)
    {
      // Unlike the three methods above, this one does not consult IsEventAllowed, so the event is
      // created whatever the bankruptcy message says. The window is SingleProtocolPublishDate plus
      // three days.
      CreateEvents(CalendarEventType.SingleProtocolPublished,
                   (DateTime)reduction.SingleProtocolPublishDate,
                   reduction.SingleProtocolPublishDate.Value.AddDays(3),
                   reduction,
                   сalendarEventStatus: CalendarEventStatus.InProgress);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ReductionCanceled(Reduction reduction)
    {
      if (!IsEventAllowed(reduction))
        return;

      // Only a reduction with TradeFailFromStart set touches events. Its ClarificationConsider
      // events are marked Closed in memory through CloseClarificationEvents, which does not save
      // them.
      if (reduction.TradeFailFromStart)
      {
        CloseClarificationEvents(reduction);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ReductionRestored(Reduction reduction)
    {
      if (!IsEventAllowed(reduction))
        return;

      // Without DateProlongationOfPublication nothing happens. Otherwise a RedutionRestored event
      // runs from that date for three days, with the default InProgress status.
      if (reduction.DateProlongationOfPublication != null)
      {
        CreateEvents(CalendarEventType.RedutionRestored,
          (DateTime)reduction.DateProlongationOfPublication,
          reduction.DateProlongationOfPublication.Value.AddDays(3),
          reduction);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void FirstProtocolReseted(Reduction reduction)
    {
      if (!IsEventAllowed(reduction))
        return;

        // The key is always "CalendarEvent_FirstProtocolReseted". The created event is stored
        // under it, and the else branch reads the same key back from the reduction's
        // CustomParameters, which ties a later call to the event an earlier call created.
        var customKey = string.Format("{0}_{1}", "CalendarEvent", "FirstProtocolReseted");
        //тут нужно проверять не указаны это были признаны не состоявшимися первые части заявок или первые части не были подданы вообще    
        if ((reduction.CancelType != null && reduction.CancelType.ID == 101)
            || ((reduction.OrganizerOrder == OrganizerOrder.MinorsTradeConduct || reduction.OrganizerOrder == OrganizerOrder.MinorsTradeConductForServer) && reduction.cancelTypeExtFieldParsed.Value == 101))
        {
            // The branch is taken when CancelType has ID 101, or when the organizer order is
            // MinorsTradeConduct or MinorsTradeConductForServer and the parsed extension field is
            // 101. cancelTypeExtFieldParsed.Value is read only for those two orders, so a null
            // there throws only in that case. The event's begin and expiration are both
            // FirstProtocolExpirationDateMSK.
            var e = CreateEvents(CalendarEventType.ProtocolExpired,
                         (DateTime)reduction.FirstProtocolExpirationDateMSK,
                         reduction.FirstProtocolExpirationDateMSK.Value,
                         reduction,
                         сalendarEventStatus: CalendarEventStatus.InProgress);
            // Stores the created event under the key so that a later call taking the else path can
            // find it.
            CustomParametersManager.Save(customKey, e);
        }
        else
        {
            // When the condition no longer holds, whatever is stored under the key is closed in
            // memory through CloseEvents. When nothing is stored, nothing happens.
            var ce = CustomParametersManager.GetValue(reduction.CustomParameters, customKey); 
        if(ce != null)
            CloseEvents((List<CalendarEvent>)ce);
        }
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SecondProtocolReseted(Reduction reduction)
    {
      if (!IsEventAllowed(reduction))
        return;

        // Uses its own key, "CalendarEvent_SecondProtocolReseted", in the same save-then-close
        // pattern as FirstProtocolReseted. The outer test mirrors that method, with 102 and the
        // ConductTradeNoConsideration orders.
        var customKey = string.Format("{0}_{1}", "CalendarEvent", "SecondProtocolReseted");

        //тут нужно проверять не указаны это были признаны не состоявшимися первые части заявок или первые части не были подданы вообще    
        if ((reduction.CancelType != null && reduction.CancelType.ID == 102)
            || ((reduction.OrganizerOrder == OrganizerOrder.ConductTradeNoConsideration || reduction.OrganizerOrder == OrganizerOrder.ConductTradeNoConsiderationForServer) && reduction.cancelTypeExtFieldParsed.Value == 102))
        {


        // This test is narrower than the outer one. CancelType 102 alone is enough; otherwise the
        // order must be ConductTradeNoConsideration, or its ForServer variant with an extension
        // value other than 101, and IsAnyParticipantFirstPartsExists must find first parts. When
        // the outer test passes but this one fails, no event is created and none is closed.
        // Example: ForServer order, extension 102, null CancelType and no first parts makes the
        // outer test true and this one false, so the call does nothing.
        if (
          (reduction.CancelType != null && reduction.CancelType.ID == 102)                  //были поданы первые части
          ||
          (                                                                                 //были поданы первые части
            (
              reduction.OrganizerOrder == OrganizerOrder.ConductTradeNoConsideration        //в причине отмены не указаны признанные несостоявшими первые части
              ||
              (reduction.OrganizerOrder == OrganizerOrder.ConductTradeNoConsiderationForServer && reduction.cancelTypeExtFieldParsed.Value != 101)
            )
            &&
            IsAnyParticipantFirstPartsExists(reduction)
          )
        )
        {
            // Begin and expiration are both SecondProtocolExpirationDateMSK; Value throws if it is
            // null.
            var e = CreateEvents(CalendarEventType.ProtocolExpired,
                           (DateTime)reduction.SecondProtocolExpirationDateMSK,
                           reduction.SecondProtocolExpirationDateMSK.Value,
                           reduction,
                           сalendarEventStatus: CalendarEventStatus.InProgress);
                           CustomParametersManager.Save(customKey, e); 
        }
        }
        else
        {
            var ce = CustomParametersManager.GetValue(reduction.CustomParameters, customKey);
            if(ce != null)
                CloseEvents((List<CalendarEvent>)ce);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ReductionBlocked(Reduction reduction)
    {
      if (!IsEventAllowed(reduction))
        return;

      // Behaves exactly like ReductionCanceled: a TradeFailFromStart reduction has its
      // clarification events closed in memory.
      if (reduction.TradeFailFromStart)
      {
        CloseClarificationEvents(reduction);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ReductionUnblocked(Reduction reduction)
    {
      if (!IsEventAllowed(reduction))
        return;

      ComplaintExecution ce = null;
      // When the block type is the complaint-execution block, the complaint execution is found by
      // converting AdditionalFields to an int ID, and the new event is linked to it. For other
      // block types, or no block type, the event has no complaint execution.
      if (reduction.BlockType != null && reduction.BlockType.ID == _BlockType.Guid(ValvatraOoReductionBlockType.ComplaintExecution))
      {
        ce = ComplaintExecution.Get(Convert.ToInt32(reduction.AdditionalFields));
      }

      // Contract events are regenerated from the current contract states before the unblock event
      // is created. One call therefore adds an event per matching contract plus the
      // RedutionUnblocked event itself, which runs from now for three days.
      DetectContractStatesAndCreateContractEvents(reduction);
      CreateEvents(CalendarEventType.RedutionUnblocked,
                   DateTime.Now,
                   DateTime.Now.AddDays(3),
                   reduction,
                   complaintExecution: ce);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetLinksToContract(Contract contract)
    {
        // Returns without touching events when the contract's reduction is blocked or
        // IsEventAllowed refuses it.
        if (contract.Reduction.State == ReductionState.Blocked)
            return;

        if (!IsEventAllowed(contract.Reduction))
            return;

        // Loads only IDs and counts the existing contract-type events for this reduction and
        // contract. Any such event stops the method, so once one of the types created below
        // exists, later calls add no more.
        var contractCalendarEventsCount =
            GetCollection<CalendarEvent>(new BaseCollection<CalendarEvent>(),
                                         new PathsCollection("ID"),
                                         new Filter(
                                             Criterion.Create("CalendarEventType", ContractEventTypes,
                                                              CriterionOperator.In),
                                             Criterion.Create("Reduction", contract.Reduction),
                                             Criterion.Create("Contract", contract.ID)))
            .Count;
        if (contractCalendarEventsCount > 0)
        {
            return;
        }

        // The three state checks are independent ifs compared through
        // ContractStateResolver.Current. ProjectConsider runs from ConsiderationEndDate to
        // DateApplyPersonalData; NotSigned and Conclude run from ExecutionStart to ExecutionEnd. A
        // null begin date falls back to the current time inside CreateEvent.
        if (contract.ReductionContractState.Equals(ContractStateResolver.Current.ProjectConsider))
        {

            CreateEvent(CalendarEventType.ContractProjectConsider,
                        contract.ConsiderationEndDate,
                        contract.DateApplyPersonalData,
                        contract.Reduction,
                        contract: contract);
        }


        if (contract.ReductionContractState.Equals(ContractStateResolver.Current.NotSigned))
        {
            CreateEvent(CalendarEventType.NotSignedContract,
                        contract.ExecutionStart,
                        contract.ExecutionEnd,
                        contract.Reduction,
                        contract: contract);
        }

        if (contract.ReductionContractState.Equals(ContractStateResolver.Current.Conclude))
        {
            CreateEvent(CalendarEventType.SignedContract,
                        contract.ExecutionStart,
                        contract.ExecutionEnd,
                        contract.Reduction,
                        contract: contract);
        }

    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ContractBlocked(Reduction reduction)
    {
      if (!IsEventAllowed(reduction))
        return;

      ComplaintExecution ce = null;
      // Same complaint-execution lookup and contract-event regeneration as ReductionUnblocked,
      // ending with a ContractBlocked event that runs from now for three days.
      if (reduction.BlockType != null && reduction.BlockType.ID == _BlockType.Guid(ValvatraOoReductionBlockType.ComplaintExecution))
      {
        ce = ComplaintExecution.Get(Convert.ToInt32(reduction.AdditionalFields));
      }

      DetectContractStatesAndCreateContractEvents(reduction);
      CreateEvents(CalendarEventType.ContractBlocked,
                   DateTime.Now,
                   DateTime.Now.AddDays(3),
                   reduction,
                   complaintExecution: ce);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ReductionMovedToHistory(Reduction reduction)
    {
      if (!IsEventAllowed(reduction))
        return;

      // The window is three days from the current time.
      CreateEvents(CalendarEventType.ProcedureInArchive
                   , DateTime.Now, DateTime.Now.AddDays(3), reduction);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ReductionImportedFromOos(Reduction reduction)
    {
      if (!IsEventAllowed(reduction))
        return;

      // The window is two days from the current time, one day shorter than the other
      // reduction-state events here.
      CreateEvents(CalendarEventType.ReductionImportedFromOos
                                                             , DateTime.Now, DateTime.Now.AddDays(2), reduction);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ComplaintExecuted(ComplaintExecution complaintExecution)
    {
      // Begin and expiration are both midnight of the day ExecutionTimeBegin falls on; Value
      // throws if it is null. No IsEventAllowed check is made here.
      CreateEvents(CalendarEventType.ComplaintExecution
                                                             , complaintExecution.ExecutionTimeBegin.Value.Date, complaintExecution.ExecutionTimeBegin.Value.Date, complaintExecution.Reduction,
                                                             complaintExecution: complaintExecution);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ComplaintCanceled(ComplaintExecution complaintExecution)
    {
      // Same dates as ComplaintExecuted, under the ComplaintCanceled type.
      CreateEvents(CalendarEventType.ComplaintCanceled
                                                             , complaintExecution.ExecutionTimeBegin.Value.Date, complaintExecution.ExecutionTimeBegin.Value.Date, complaintExecution.Reduction,
                                                             complaintExecution: complaintExecution);
    }

    /// <summary>
    /// Проверка на то, можно ли создавать какие-либо события
    /// </summary>
    /// <param name="reduction"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static bool IsEventAllowed(Reduction reduction)
    {
      // Returns false exactly when Bankruptcy reports that the reduction's BankruptcyMessage
      // indicates a canceled purchase. Every caller treats false as "create nothing".
      return !Bankruptcy.IsObjectMessageindicatePurchaseCanceled(reduction.BankruptcyMessage);
    }

    /// <summary>
    /// Метод создает событие на jобавление отзыва договора.
    /// </summary>
    /// <param name="reductionCancelContract">Отзыв договора</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ReductionCancelContractPublished(ReductionCancelContract reductionCancelContract)
    {
      // Runs three days from DatePublish and is linked to the cancel record's reduction, not to
      // the record itself. Value throws when DatePublish is null.
      CreateEvents(CalendarEventType.ReductionCancelContractPublished,
                   (DateTime)reductionCancelContract.DatePublish,
                   reductionCancelContract.DatePublish.Value.AddDays(3),
                   reductionCancelContract.Reduction);
    }

    /// <summary>
    /// Создает событие по поводу квитирования
    /// </summary>
    /// <param name="complaintExecution"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static CalendarEvent CreateComplaintExecutionEvent(ComplaintExecution complaintExecution)
    {
      // ExecutionTimeBegin, ExecutionTimeEnd and Reduction must all be set; otherwise
      // InvalidOperationException is thrown before anything is created.
      if (complaintExecution.ExecutionTimeBegin == null || complaintExecution.ExecutionTimeEnd == null || complaintExecution.Reduction == null)
      {
        throw new InvalidOperationException("Нельзя создать событие по поводу квитирования, так как не указана дата/время квитирования.");
      }

      // Unlike ComplaintExecuted, the expiration here comes from ExecutionTimeEnd. Both ends are
      // cut to midnight, so a complaint from day 3 at 10:00 to day 5 at 18:00 gives an event from
      // day 3 00:00 to day 5 00:00.
      return CreateEvents(CalendarEventType.ComplaintExecution
                                                             , complaintExecution.ExecutionTimeBegin.Value.Date, complaintExecution.ExecutionTimeEnd.Value.Date, complaintExecution.Reduction,
                                                             complaintExecution: complaintExecution);
    }

    /// <summary>
    /// Помечает события по поводу квитирования как выполненные.
    /// При этом каждое событие проверяется на то, что относится именно к приостановке в связи с квитированием.
    /// </summary>
    /// <param name="complaintExecution">Квитирование</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MarkComplaintExecutionEventAsPerformed(ComplaintExecution complaintExecution)
    {
      // Throws when there is no complaint execution or it has no reduction.
      if (complaintExecution == null || complaintExecution.Reduction == null)
      {
        throw new InvalidOperationException("Нельзя закрыть события по поводу квитирования, так как не указан объект квитирования.");
      }

      // Only CalendarEventType is requested, which is all the type check below reads. notPerformed
      // restricts the events to InProgress, PerformedWithDelay and Overdue.
      IEnumerable<CalendarEvent> notPerformedEvents =
        GetEventsFor(complaintExecution: complaintExecution, paths: new PathsCollection("CalendarEventType"), notPerformed: true);

      // Loads the ComplaintCancel records tied to this execution through CompainExecId; only their
      // count is used below.
      BaseCollection<ComplaintCancel> complaintCancels = new BaseCollection<ComplaintCancel>();
      complaintCancels.SetFilter(new Filter(Criterion.Create("CompainExecId", complaintExecution)));
      complaintCancels = GetCollection(complaintCancels, new PathsCollection());

      foreach (CalendarEvent calendarEvent in notPerformedEvents)
      {
        //поведение вышестоящей процедуры после проверки по типу записано в issue 37020
        if (AvalibleComplaintEventTypes.Contains(calendarEvent.CalendarEventType) ||
            bundleOfCalendarComplaintEventTypes.Contains(calendarEvent.CalendarEventType) &&
            complaintCancels.Count > 0)
        {
          // && binds tighter than ||, so an event qualifies when its type is in
          // AvalibleComplaintEventTypes, or when it is in bundleOfCalendarComplaintEventTypes and
          // at least one ComplaintCancel exists. Qualifying events go through MarkAsPerformed and
          // are saved one by one.
          calendarEvent.MarkAsPerformed();
        }
        else
        {
          // Events that do not qualify keep their status and are only reported through Trace under
          // the Warning category.
          Trace.WriteLine("Событие не закрывается, так как относится, вероятно, к другой приостановке: " + calendarEvent.ID,
                          "Warning");
        }
      }
    }

    /// <summary>
    /// Помечает события по поводу квитирования как выполненные.
    /// При этом каждое событие проверяется на то, что относится именно к приостановке в связи с квитированием.
    /// </summary>
    /// <param name="complaintExecution">Квитирование</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MarkComplaintExecutionEventAsCancelled(ComplaintExecution complaintExecution)
    {
      // Same validation as MarkComplaintExecutionEventAsPerformed.
      if (complaintExecution == null || complaintExecution.Reduction == null)
      {
        throw new InvalidOperationException("Нельзя закрыть события по поводу квитирования, так как не указан объект квитирования.");
      }

      IEnumerable<CalendarEvent> notPerformedEvents =
        GetEventsFor(complaintExecution: complaintExecution, paths: new PathsCollection("CalendarEventType"), notPerformed: true);
      // Loaded with an empty path list; the first element's NotificationSendDate is read below.
      BaseCollection<ComplaintCancel> complaintCancels = new BaseCollection<ComplaintCancel>();
      complaintCancels.SetFilter(new Filter(Criterion.Create("CompainExecId", complaintExecution)));
      complaintCancels = GetCollection(complaintCancels, new PathsCollection());

      foreach (CalendarEvent calendarEvent in notPerformedEvents)
      {
        //поведение вышестоящей процедуры после проверки по типу записано в issue 37020
        if (AvalibleComplaintExecutionEventTypes.Contains(calendarEvent.CalendarEventType) ||
            AvalibleComplaintEventTypes.Contains(calendarEvent.CalendarEventType) &&
            complaintCancels.Count > 0)
        {
          // Here an event qualifies when its type is in AvalibleComplaintExecutionEventTypes, or
          // when it is in AvalibleComplaintEventTypes and at least one ComplaintCancel exists.
          // Each qualifying event is marked performed and saved.
          calendarEvent.MarkAsPerformed();

          if (complaintCancels.Count > 0)
          {
            // The date is read before the reload below, which replaces complaintCancels with a
            // collection loaded only with ID. The date is then put back on the first element
            // before saving. Because complaintCancels is reassigned, later iterations read the
            // date from that ID-only collection, where the previous iteration set it.
            DateTime? complaintCancelNotificationSendDate = complaintCancels[0].NotificationSendDate;

            // Excludes every attribute with "*" and then includes ID again, so the next
            // GetCollection call loads just the keys.
            complaintCancels.NotIncludeOrExcludeAttribute(true, complaintCancels.ElementTypeId, new string[] { "*" });
            complaintCancels.IncludeAttribute(complaintCancels.ElementTypeId, "ID");
            complaintCancels = GetCollection<ComplaintCancel>(complaintCancels, new PathsCollection());

            complaintCancels[0].NotificationSendDate = complaintCancelNotificationSendDate;

            complaintCancels[0].Save();
          }
        }

        else
        {
          Trace.WriteLine("Событие не закрывается, так как относится, вероятно, к другой приостановке: " + calendarEvent.ID,
                          "Warning");
        }
      }
    }

    /// <summary>
    /// Создает необходимые события в связи с созданием квитирования.
    /// </summary>
    /// <param name="complaintExecution">Квитирование</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEventsOnCancelComplaintExecution(ComplaintExecution complaintExecution)
    {
      // The complaint execution event is created first. It throws when the complaint dates or
      // reduction are missing, and then nothing below runs.
      CreateComplaintExecutionEvent(complaintExecution);

      Reduction reduction = complaintExecution.Reduction;
      DateTime currentDate = DateTime.Now.Date;

      // Loads the reduction's ConsiderationResume documents, newest ID first, so index 0 is the
      // most recent.
      BaseCollection<ValvatraRequestDoc> requestDocs = new BaseCollection<ValvatraRequestDoc>();
      requestDocs.SetFilter(new Filter(Criterion.Create("Reduction", reduction), Criterion.Create("Type", RequestDocTypeList.ConsiderationResume)));
      requestDocs.AddSortAttribute("ID", false);
      requestDocs = GetCollection<ValvatraRequestDoc>(requestDocs, new PathsCollection());

      // Acts only when at least one document exists and the status read through StatusIDPath is
      // NotSent.
      if (requestDocs != null &&
          requestDocs.Count > 0 &&
          requestDocs[ValvatraRequestDoc.StatusIDPath] != null &&
          requestDocs[ValvatraRequestDoc.StatusIDPath].ID == ValvatraRequestDoc._Status.NotSent.ID)
      {
        // The custom parameter must equal the exact string "true". Any other value, including a
        // differently cased one or the default, takes the delete branch.
        if (CustomParametersManager.GetValueOrDefault(complaintExecution.CustomParameters,
                                                      CustomParameterName.CP_QUERY_IS_TO_BE_DELIVERED) == "true")
        {
          ValvatraRequestDoc requestDoc = requestDocs[0];
          // The newest document's expiration is set to today at midnight before
          // SendSetDateInformationProcessing is called.
          requestDoc.ExpirationDate = currentDate;
          requestDoc.SendSetDateInformationProcessing();
        }
        else
        {
          // The document is fetched by the keys of the loaded view and deleted through
          // TransactionUnitDeleteByCondition.
          ValvatraRequestDoc _requestDoc = ValvatraRequestDoc.Get(requestDocs.GetKeysFromView());
          _requestDoc.TransactionUnitDeleteByCondition();
        }
      }

      // The reduction is read again as ValvatraOoReduction by ID to get Placement. For
      // AuctionHouse no EndProlongationOfPublicationProtocolDate event is created; otherwise that
      // event runs from today for three days.
      if (ValvatraOoReduction.Get(reduction.ID).Placement != Placement.AuctionHouse)
      {
        CreateEvents(CalendarEventType.EndProlongationOfPublicationProtocolDate
                                                               , currentDate, currentDate.AddDays(3), reduction);
      }

      // The suspension comes from the cancel-suspend custom parameter, and the ComplaintCancel
      // event both begins and expires at its SuspendEnd.
      ReductionProcedureSuspend suspend = ReductionProcedureSuspend.Get(GetCancelSuspendCustomParameter(complaintExecution).ObjectId);
      CreateEvents(CalendarEventType.ComplaintCancel
                                                             , suspend.SuspendEnd, suspend.SuspendEnd, reduction);
    }

    /// <summary>
    /// Создает необходимые события в связи с пометкой квитирования как выполненного.
    /// </summary>
    /// <param name="complaintExecution">Квитирование</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEventsOnPerformedComplaintExecution(ComplaintExecution complaintExecution)
    {
      // The ComplaintCancel records of this execution decide whether a new complaint execution
      // event is needed.
      BaseCollection<ComplaintCancel> coll = new BaseCollection<ComplaintCancel>();
      Filter filter = new Filter(Criterion.Create("CompainExecId", complaintExecution));
      coll.SetFilter(filter);
      coll = GetCollection<ComplaintCancel>(coll);
      if (coll != null && coll.Count > 0)
      {
        // With a cancel record, a new event is created only when the reduction's CalendarEvents
        // are loaded and none of them is the bundle event for the first record's ID. When
        // CalendarEvents or its Collection is null, no event is created in this branch.
        int bundleComplaintCancelId = coll[0].ID;
        if (complaintExecution.Reduction.CalendarEvents != null && complaintExecution.Reduction.CalendarEvents.Collection != null)
        {
          bool hasBundleComplaintCancelEvent = complaintExecution.Reduction.CalendarEvents.ToList().Exists(x => x.IsBundleComplaintCancelEvent(bundleComplaintCancelId));
          if (!hasBundleComplaintCancelEvent)
          {
            CreateComplaintExecutionEvent(complaintExecution);
          }
        }
      }
      else
      {
        // Without any cancel record the complaint execution event is always created, and this
        // throws if the complaint dates are missing.
        CreateComplaintExecutionEvent(complaintExecution);
      }

      Reduction reduction = complaintExecution.Reduction;
      DateTime currentDate = DateTime.Now.Date;


      // Without the cancel-suspend custom parameter there is no suspension to end.
      SuspendReference cancelSuspend = GetCancelSuspendCustomParameter(complaintExecution);
      if (cancelSuspend == null)
        return;

      ReductionProcedureSuspend suspend = ReductionProcedureSuspend.Get(cancelSuspend.ObjectId);
      DateTime suspendEnd = suspend.SuspendEnd;
      // SuspendEnd is compared with today's midnight, so a suspension ending at any time today
      // still gets a ComplaintCancel event, while one that ended yesterday gets none. Begin and
      // expiration are both SuspendEnd.
      if (suspendEnd >= currentDate)
      {
        CreateEvents(CalendarEventType.ComplaintCancel
                                                               , suspend.SuspendEnd, suspend.SuspendEnd, reduction);
      }
    }

    /// <summary>
    /// Возвращает дату последнего создания документа связанного с отзывом договора.
    /// </summary>
    /// <param name="contract">Договор</param>
    /// <returns>Возвращает дату последнего создания документа связанного с отзывом договора.</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static DateTime? LastContractCancelFilesDate(Contract contract)
    {
      // Sorts by ID descending, so the first element is the ContractCancel with the highest ID.
      // Its DocumentCreateDate is returned, or null when the contract has none.
      BaseCollection<ContractCancel> coll = new BaseCollection<ContractCancel>();
      Filter filterObj = new Filter(Criterion.Create("Contract", contract));
      coll.SetFilter(filterObj);
      coll.AddSortAttribute("ID", false);
      coll = ContractCancel.GetCollection<ContractCancel>(coll);

      return coll.Count == 0 ? null : coll[0].DocumentCreateDate;
    }

    /// <summary>
    /// Возвращает количество отозванных договоров.
    /// </summary>
    /// <param name="reduction"></param>
    /// <param name="contract"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int GetCanceledContractsCount(Reduction reduction, Contract contract)
    {
      // Combines two facts: whether any ReductionCancelContract exists for the reduction, and
      // whether the contract is in the CancelledByWinner state. Records beyond the first are not
      // counted.
      BaseCollection<ReductionCancelContract> coll = new BaseCollection<ReductionCancelContract>();
      Filter filterObj = new Filter(Criterion.Create("Reduction", reduction));
      coll.SetFilter(filterObj);
      coll.AddSortAttribute("ID", false);
      coll = GetCollection<ReductionCancelContract>(coll);

      var contractState = GetContractState(reduction, contract);

      // No records and CancelledByWinner gives 1; no records otherwise gives 0. Records present
      // and CancelledByWinner gives 2; records present otherwise gives 1, whether there are one or
      // five records.
      if (coll.Count == 0)
      {
        if (contractState == ContractStateResolver.CancelledByWinner)
        {
          return 1;
        }
        else
        {
          return 0;
        }
      }
      else
      {
        return contractState == ContractStateResolver.CancelledByWinner ? 2 : 1;
      }
    }

    /// <summary>
    /// Возвращает дату последнего создания документа связанного с отзывом договора.
    /// </summary>
    /// <param name="contract">Договор</param>
    /// <returns>Возвращает дату последнего создания документа связанного с отзывом договора.</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static DateTime? LastReductionCancelContractDate(Contract contract)
    {
      // Records are sorted by ID descending, so index 0 is the newest and index 1 the one before
      // it.
      BaseCollection<ReductionCancelContract> coll = new BaseCollection<ReductionCancelContract>();
      Filter filterObj = new Filter(Criterion.Create("Reduction", contract.Reduction));
      coll.SetFilter(filterObj);
      coll.AddSortAttribute("ID", false);
      coll = GetCollection<ReductionCancelContract>(coll);

      //issue #42100
      if (coll.Count == 0)
        return contract.Reduction.DateRecall;

      // No records yields the reduction's DateRecall; exactly one record yields its DatePublish.
      if (coll.Count == 1)
        return coll[0].DatePublish;

      // With two or more records, the second-newest DatePublish plus one minute is used. For IDs
      // 9, 6 and 2 the record with ID 6 is read, and a DatePublish of 12:00:00 gives 12:01:00.
      // Value throws if that DatePublish is null.
      return coll[1].DatePublish.Value.AddSeconds(60);
    }

    /// <summary>
    /// Возвращает договор в зависимости от контекста 
    /// </summary>
    /// <param name="reduction"></param>
    /// <param name="reductionCustomer"></param>
    /// <param name="contract"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static Contract GetContract(Reduction reduction, ReductionCustomer reductionCustomer, Contract contract)
    {
      // A passed contract is returned as is, without a query. Otherwise the first contract
      // matching both the reduction and the reduction customer is returned, or null when there is
      // none. No sort order is set, so with several matches the engine's order decides which one.
      BaseCollection<Contract> contracts = new BaseCollection<Contract>();

      if (contract != null)
        return contract;

      contracts.SetFilter(new Filter(
        Criterion.Create("Reduction", reduction),
        Criterion.Create("ReductionCustomer", reductionCustomer)
        )
      );

      BaseCollection<Contract> cCollection = GetCollection<Contract>(contracts);
      return cCollection.Count > 0 ? cCollection[0] : null;
    }


    /// <summary>
    /// Создает событие для договоров (тип события определяется динамически, по умолчанию - отсутствует).
    /// </summary>
    /// <param name="reduction">Торги</param>
    /// <param name="contract">Договор</param>
    /// <param name="currentEvent">Тип события</param>
    /// <param name="beginDateParam">Дата и время начала события</param>
    /// <param name="expirationDateParam">Дата и время окончания события</param>
    /// <param name="reductionCustomer">Заявитель</param>
    /// <param name="createAndSave"> </param>
    /// <returns>возвращает созданное событие</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static CalendarEvent CreateContractEvent(Reduction reduction,
      Contract contract,
      CurrentEvent currentEvent = CurrentEvent.NULL,
      DateTime? beginDateParam = null,
      DateTime? expirationDateParam = null,
      ReductionCustomer reductionCustomer = null,
      bool createAndSave = true)
    {
      // These defaults apply when no branch below sets them: no type, and DateTime.MinValue for
      // both dates. expirationDate starts as MinValue, not null.
      DateTime beginDate = new DateTime();
      DateTime? expirationDate = new DateTime();
      CalendarEventType сalendarEventType = null;


      // The contract is reloaded before its state and dates are read below.
      contract.Reload();

      switch (currentEvent)
      {
        // Only this case consults IsEventAllowed and returns null when it refuses; the other cases
        // create events regardless of it.
        case CurrentEvent.NULL:
          if (!IsEventAllowed(reduction))
            return null;

          // The state decides the type and the dates. For a state that matches none of the
          // branches, the event is still created below, with a null type and the MinValue defaults
          // unless explicit dates were passed.
          var contractState = GetContractState(reduction, contract);
          if (contractState == ContractStateResolver.ProjectConsider)
          {
              сalendarEventType = CalendarEventType.ContractProjectConsider;
              // ProtocolExpirationDate and FormalizationDate are read with Value and throw if
              // null.
              beginDate = reduction.ProtocolExpirationDate.Value;
              expirationDate = contract.FormalizationDate.Value;
          }
          else if (contractState == ContractStateResolver.NotSigned)
          {
              сalendarEventType = CalendarEventType.NotSignedContract;
              beginDate = contract.FormalizationDate.Value;
              // When WinnerExecutionEnd is null, the expiration falls back to the
              // AD_UNFOLDING_DATE_CATCHER_DISCOUNT custom date. That fallback's Value throws when
              // the parameter is absent as well.
              expirationDate = (contract.WinnerExecutionEnd != null) ?
                               (DateTime)contract.WinnerExecutionEnd :
                               reduction.CustomParametersParsed.GetDateTimeValue(CustomParameterName.AD_UNFOLDING_DATE_CATCHER_DISCOUNT, false).Value;
          }
          else if (contractState == ContractStateResolver.Conclude)
          {
              сalendarEventType = CalendarEventType.SignedContract;
              beginDate = contract.FormalizationDate.Value;
              // WinnerExecutionEnd may be null here, which gives an event with no expiration.
              expirationDate = contract.WinnerExecutionEnd;
          }
          else if (contractState == ContractStateResolver.CancelledByWinner)
          {
              // Starts as a ReductionCancelContractFile event at DateRecall; the two lookups below
              // may replace the type and dates.
              сalendarEventType = CalendarEventType.ReductionCancelContractFile;
              beginDate = reduction.DateRecall.Value;

              // With a ContractCancel whose DocumentCreateDate is 10:00:00, the event becomes
              // ContractCancelFile, beginning and expiring at 10:01:00. Without any
              // ContractCancel, begin becomes LastReductionCancelContractDate and expiration
              // becomes null. Since that method returns DateRecall when no cancel records exist,
              // begin is then DateRecall, as before.
              DateTime? lastCancel = LastReductionCancelContractDate(contract);
              expirationDate = LastContractCancelFilesDate(contract);
              //issue #52804
              if (expirationDate != null)
              {
                expirationDate = expirationDate.Value.AddSeconds(60);
                сalendarEventType = CalendarEventType.ContractCancelFile;
                beginDate = expirationDate.Value;
              }
              else if (lastCancel != null)
              {
                beginDate = lastCancel.GetValueOrDefault();
                expirationDate = null;
              }
          }
          else if (contractState == ContractStateResolver.ConsideredWithError)
          {
              сalendarEventType = CalendarEventType.ReviewingContractProject;
              // A null DateApplyPersonalDataInLoginsDateEnd becomes DateTime.MinValue here, not
              // the current time.
              beginDate = contract.DateApplyPersonalDataInLoginsDateEnd.GetValueOrDefault();
              expirationDate = contract.ExecutionEnd;
          }
          break;
        // ConsiderLotPart and ForClarifications take their dates from the parameters; Value throws
        // if either one is null.
        case CurrentEvent.ConsiderLotPart:
          сalendarEventType = CalendarEventType.ContractProjectConsider;
          beginDate = beginDateParam.Value;
          expirationDate = expirationDateParam.Value;
          break;
        case CurrentEvent.ForClarifications:
          сalendarEventType = CalendarEventType.NotSignedContract;
          beginDate = beginDateParam.Value;
          expirationDate = expirationDateParam.Value;
          break;
        case CurrentEvent.ContractState:
          // In ContractState mode only the type follows the state; the dates come from the
          // contract's FormalizationDate and WinnerExecutionEnd.
          var currentState = GetContractState(reduction, contract);
          if (currentState == ContractStateResolver.Conclude)
          {
              сalendarEventType = CalendarEventType.SignedContract;
          }
          else if (currentState == ContractStateResolver.NotSigned)
          {
              сalendarEventType = CalendarEventType.NotSignedContract;
          }
          else if (currentState == ContractStateResolver.CancelledByWinner)
          {
              // CancelledByWinner contracts are handed to AddCancelledDocCalendarEvents, and this
              // method returns null without creating an event itself.
              AddCancelledDocCalendarEvents(reduction, contract, reductionCustomer);
              return null;
          }

          // The state is read again. For NotSigned the begin date stays MinValue unless
          // beginDateParam is given; for other states it is FormalizationDate.
          if ((int)GetContractState(reduction, contract).ID != (int)ContractStateResolver.NotSigned.ID)
            beginDate = contract.FormalizationDate.Value;

          // A null WinnerExecutionEnd leaves the expiration at its MinValue default.
          if (contract.WinnerExecutionEnd != null)
            expirationDate = contract.WinnerExecutionEnd;

          break;
        case CurrentEvent.ChangedNmckZk:
          сalendarEventType = CalendarEventType.NotSignedContract;
          beginDate = contract.FormalizationDate.Value;
          // Same fallback as the NotSigned branch above, but kept nullable, so a missing custom
          // date gives a null expiration instead of an exception.
          expirationDate = (contract.WinnerExecutionEnd != null) ?
                           (DateTime)contract.WinnerExecutionEnd :
                           contract.Reduction.CustomParametersParsed.GetDateTimeValue(CustomParameterName.AD_UNFOLDING_DATE_CATCHER_DISCOUNT, false);
          break;
      }

      // Explicit beginDateParam and expirationDateParam override whatever the switch computed, in
      // every case. Status is passed as null, so CreateEvent sets InProgress.
      return
        CreateEvent(сalendarEventType,
                    beginDateParam != null ? beginDateParam : beginDate,
                    expirationDateParam != null ? expirationDateParam : expirationDate,
                    reduction,
                    null,
                    null,
                    reductionCustomer,
                    null,
                    contract,
                    createAndSave: createAndSave);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MarkContractsEventsAsPerformed(Reduction reduction,
      Contract contract, CurrentEvent currentEvent = CurrentEvent.NULL,
      Customer customerManager = null, Customer forCustomer = null,
      ReductionCustomer reductionCustomer = null, Participant participant = null)
    {
      // Loads the contract-type events of the contract, narrowed by any non-null manager, customer
      // or participant argument. For each event it then chooses a type from the contract state and
      // marks the event performed if it has begun by today. All the events are saved together at
      // the end.
      BaseCollection<CalendarEvent> calendarEvents = new BaseCollection<CalendarEvent>();

      Filter filter = new Filter(Criterion.Create("Contract", contract),
                                 Criterion.Create("CalendarEventType", ContractEventTypes, CriterionOperator.In));

      if (customerManager != null)
      {
        filter.AddCriterion(Criterion.Create("CustomerManager", customerManager));
      }

      // forCustomer constrains the same CustomerManager field as customerManager; passing both
      // requires both to match.
      if (forCustomer != null)
      {
        filter.AddCriterion(Criterion.Create("CustomerManager", forCustomer));
      }

      if (reductionCustomer != null)
      {
        filter.AddCriterion(Criterion.Create("ReductionCustomer", reductionCustomer));
      }

      if (participant != null)
      {
        filter.AddCriterion(Criterion.Create("Participant", participant));
      }

      if (contract != null)
      {
        filter.AddCriterion(Criterion.Create("Contract", contract));
      }


      calendarEvents.SetFilter(filter);
      // Only the CalendarEventType path is requested.
      calendarEvents = GetCollection<CalendarEvent>(calendarEvents, new PathsCollection("CalendarEventType"));

      CalendarEventType eventType;

      BaseCollection<CalendarEvent> eventsToSave = new BaseCollection<CalendarEvent>();
      foreach (CalendarEvent calendarEvent in calendarEvents)
      {
        switch (currentEvent)
        {
          case CurrentEvent.NULL:
            // The new type mirrors the contract's current state. For any other state it is null,
            // and the event's type is cleared below.
            if (contract.ReductionContractState.Equals(ContractStateResolver.Current.ProjectConsider))
              eventType = CalendarEventType.ContractProjectConsider;
            else if (contract.ReductionContractState.Equals(ContractStateResolver.Current.NotSigned))
              eventType = CalendarEventType.NotSignedContract;
            else if (contract.ReductionContractState.Equals(ContractStateResolver.Current.Conclude))
              eventType = CalendarEventType.SignedContract;
            else
              eventType = null;
            break;

          case CurrentEvent.ContractState:
            if ((int)GetContractState(reduction, contract).ID == (int)ContractStateResolver.Conclude.ID)
              eventType = CalendarEventType.SignedContract;
            else if ((int)GetContractState(reduction, contract).ID == (int)ContractStateResolver.NotSigned.ID)
              eventType = CalendarEventType.NotSignedContract;
            else
              eventType = null;

            // Set for every event in this case, even one that begins after today. MarkAsPerformed
            // below replaces it with today plus BeginDate's time when the event has begun and is
            // InProgress or Overdue.
            calendarEvent.PerformanceDate = DateTime.Now;
            break;

          case CurrentEvent.ConsiderLotPart:
            eventType = CalendarEventType.ContractProjectConsider;
            break;

          case CurrentEvent.ForClarifications:
            eventType = CalendarEventType.NotSignedContract;
            calendarEvent.CalendarEventType = eventType;
            eventsToSave.Add(calendarEvent);
            // The expiration is read from a custom parameter of the event's reduction; Value
            // throws when the parameter is not set.
            calendarEvent.ExpirationDate = calendarEvent.Reduction.CustomParametersParsed.GetDateTimeValue(CustomParameterName.AD_UNFOLDING_DATE_CATCHER_DISCOUNT, false).Value;
            break;
          default:
            eventType = null;
            break;
        }

        // Events whose begin day is today or earlier are marked performed without saving; the
        // single SaveEvents call at the end stores them.
        if (calendarEvent.BeginDate.Date <= DateTime.Now.Date)
        {
          calendarEvent.MarkAsPerformed(false);
        }
        // The chosen type overwrites the stored one in every case, including null from the
        // fallback branches.
        calendarEvent.CalendarEventType = eventType;
        eventsToSave.Add(calendarEvent);
      }

      SaveEvents(eventsToSave);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DetectContractStatesAndCreateContractEvents(Reduction reduction,
      ReductionCustomer currentReductionCustomer = null)
    {
      // Событие по договору выбирается по его текущему состоянию; договоры в других состояниях
      // событий не получают. С заявителем - только его договоры.
      List<Contract> contracts = GetReductionContracts(reduction,
        new[]
          {
            ContractStateResolver.ProjectConsider, ContractStateResolver.NotSigned, ContractStateResolver.Conclude,
            ContractStateResolver.CancelledByWinner, ContractStateResolver.ConsideredWithError
          },
        new PathsCollection());

      // Each contract gets a new event through CreateContractEvent in its default mode, which
      // chooses the type and dates from the state and saves at once. Nothing here looks for events
      // already on the contract, so each call adds new ones.
      foreach (Contract contract in contracts)
      {
        // A null currentReductionCustomer means every contract of the reduction; otherwise the
        // contract's ReductionCustomer is compared with == to the given one.
        if (currentReductionCustomer == null || contract.ReductionCustomer == currentReductionCustomer)
        {
          CreateContractEvent(reduction, contract, reductionCustomer: contract.ReductionCustomer);
        }
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static List<Contract> GetReductionContracts(Reduction reduction, IEnumerable<ContractState> contractStates,
      PathsCollection paths)
    {
      // Filters the reduction's contracts by state ID with an IN criterion and returns them as a
      // List.
      BaseCollection<Contract> contractCollection = new BaseCollection<Contract>();
      contractCollection.SetFilter(new Filter(Criterion.Create("Reduction", reduction),
                                              Criterion.Create("ReductionContractState",
                                                               Enumerable.Select(contractStates, cs => cs.ID),
                                                               CriterionOperator.In)));

      return GetCollection<Contract>(contractCollection, paths).ToList();
    }

    /// <summary>
    /// Обновляет даты следующих событий по договорам после рассмотрения первых частей заявок
    /// </summary>
    /// <param name="customer"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UpdateContractEventsWithSecondParticipant(Customer customer)
    {
      #region максимальное разъяснение с ног на руки
      // The reduction is taken from the customer. Its step is changed and saved before
      // GetLastClarificationDate is called, so the lookup follows the stored step.
      Reduction reduction = customer.Reduction;

      //переходим на следующий шаг и определяем максимальную дату разъяснений ( по вторым частям )
      reduction.CurrentStepIDExtFieldParsed = 8;
      reduction.Save();
      DateTime? maxClarificationDate = Reduction.GetLastClarificationDate(reduction);
      #endregion

      #region обновляем данные по договорам
      // Only contracts in the ConsideredWithError state whose ConsiderationEndDate falls on the
      // same day as the reduction's ProtocolExpirationDate are updated.
      // ProtocolExpirationDate.Value throws if it is null while a contract has a
      // ConsiderationEndDate.
      List<Contract> resultContracts = GetReductionContracts(reduction, ContractStateResolver.ConsideredWithError.AsArray(), new PathsCollection()).Where(
          c => c.ConsiderationEndDate.HasValue && c.ConsiderationEndDate.Value.Date ==
                                          reduction.ProtocolExpirationDate.Value.Date).ToList();

      foreach (Contract resultContract in resultContracts)
      {
        #region учитываем только результаты рассмотрения
        // A not-performed ResultirovanieRe event is preferred; a not-performed
        // ContractProjectConsider event is used only when none exists. Contracts with neither are
        // skipped.
        CalendarEvent calendarEvent =
          GetEventsFor(contract: resultContract, eventType: CalendarEventType.ResultirovanieRe, notPerformed: true)
            .FirstOrDefault() ??
          GetEventsFor(contract: resultContract, eventType: CalendarEventType.ContractProjectConsider,
                       notPerformed: true).FirstOrDefault();

        if (calendarEvent != null)
        {
          #region файлы были отправлены заявителю по договору по истечении указанного срока
          // Applies when the first-step file signing is not overdue and
          // DateApplyPersonalDataInLogins falls on a different day from the last clarification
          // date. With a logins date on day 12 and a last clarification on day 10, begin becomes
          // the day-10 clarification date and expiration the logins date. When the clarification
          // date is null, begin falls back to ConsiderationEndDate, then to
          // ProtocolExpirationDate, then to MinValue.
          if (
            !BlockContractsManager.IsFirstStepContractFileSignOverdue(customer.Reduction)
            &&
            (
              (
                resultContract.DateApplyPersonalDataInLogins != null
                &&
                maxClarificationDate != null
                &&
                resultContract.DateApplyPersonalDataInLogins.GetValueOrDefault().Date != maxClarificationDate.
                  GetValueOrDefault().Date
              )
              ||
              (
                (resultContract.DateApplyPersonalDataInLogins == null || maxClarificationDate == null)
                &&
                resultContract.ConsiderationEndDate.GetValueOrDefault().Date != reduction.ProtocolExpirationDate.
                  GetValueOrDefault().Date
              )
            )
          )
          {
            calendarEvent.BeginDate = maxClarificationDate.
              GetValueOrDefault(resultContract.ConsiderationEndDate.GetValueOrDefault(reduction.ProtocolExpirationDate.HasValue ? reduction.ProtocolExpirationDate.Value : DateTime.MinValue));
            calendarEvent.ExpirationDate = resultContract.DateApplyPersonalDataInLogins;
          }
          #endregion

          #region файлы не были отправлены заявителю по договору по истечении указанного срока и они не были получены им в указанные сроки
          // The overdue counterpart: the same rule, using DateApplyPersonalData instead of the
          // logins date. The two blocks test opposite results of the same
          // IsFirstStepContractFileSignOverdue call.
          if (
            BlockContractsManager.IsFirstStepContractFileSignOverdue(customer.Reduction)
            &&
            (
              (
                resultContract.DateApplyPersonalData != null
                &&
                maxClarificationDate != null
                &&
                resultContract.DateApplyPersonalData.GetValueOrDefault().Date != maxClarificationDate.GetValueOrDefault().Date
              )
              ||
              (
                (resultContract.DateApplyPersonalData == null || maxClarificationDate == null)
                &&
                resultContract.ConsiderationEndDate.GetValueOrDefault().Date != reduction.ProtocolExpirationDate.GetValueOrDefault().Date
              )
            )
          )
          {
            calendarEvent.BeginDate = maxClarificationDate.
              GetValueOrDefault(resultContract.ConsiderationEndDate.GetValueOrDefault());
            calendarEvent.ExpirationDate = resultContract.DateApplyPersonalData;
          }
          #endregion

          // The event is saved even when neither block changed it.
          calendarEvent.Save();
        }
        #endregion
      }
      #endregion
    }

    /// <summary>
    /// Создает события по рассмотрению конкретного документа в рамках части
    /// </summary>
    /// <param name="reduction"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateConsiderLotParticipantFirstPartsEvent(Reduction reduction)
    {
      // Custom data is loaded before the participant ID strings are compared. The whole strings
      // are compared, so the same IDs in a different order count as different.
      reduction.LoadCustomData();

      //если первые части не совпадают
      if (reduction.CurrentPartFirstParticipantsIDs != reduction.FirstPartParticipantsIDs)
      {
        // Split treats comma and space as separate separators, so "3, 5" yields "3", an empty
        // string and "5". Both lists are joined without removing duplicates.
        List<String> participantIDs =
          reduction.CurrentPartFirstParticipantsIDs.Split(", ".ToCharArray()).Concat(
            reduction.FirstPartParticipantsIDs.Split(", ".ToCharArray())).ToList();

        //если новых участников вообще нет - выходим
        if (participantIDs.Count == 0)
          return;

        //Дата окончания рассмотрения соответствует самой ранней дате рассмотрения накопленной анкеты победителя.
        DateTime expirationDate = GetConsiderationBeginDate(reduction);

        // Begins at midnight of ProtocolExpirationDate, obtained by formatting the date as a short
        // date string and parsing it back with the current culture. Expires at the date from
        // GetConsiderationBeginDate.
        CreateEvents(
          CalendarEventType.ConsiderLotPartFirst,
          DateTime.Parse(reduction.
                           ProtocolExpirationDate.
                           GetValueOrDefault().
                           Date.
                           ToShortDateString()),
          expirationDate,
          reduction);
      }
    }

    /// <summary>
    /// Возвращает максимальную дату рассмотрения накопленной анкеты победителя.
    /// Если такой даты не существует, то возвращается дата окончания торгов.
    /// </summary>
    /// <param name="reduction"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static DateTime GetConsiderationBeginDate(Reduction reduction)
    {
      // The value comes from MaxAnketi. When it is null or DateTime.MinValue, the result is
      // midnight of ProtocolExpirationDate, or MinValue when that is also null; otherwise the
      // result is midnight of the MaxAnketi date.
      reduction.LoadCustomData();

      DateTime? dateConsideration = reduction.MaxAnketi();

      if (dateConsideration.HasValue == false || dateConsideration.Value == DateTime.MinValue)
      {
        // The short-date round trip strips the time: a ProtocolExpirationDate at 17:45 on some day
        // becomes that day at 00:00.
        return DateTime.Parse(reduction.ProtocolExpirationDate.GetValueOrDefault().ToShortDateString());
      }
      else
      {
        return dateConsideration.Value.Date;
      }
    }

    /// <summary>
    /// Закрывает события, созданные в тех случаях
    /// когда необходимо замещить дату и время окончания события после разъяснений
    /// </summary>
    /// <param name="reduction"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CloseClarificationEvents(Reduction reduction)
    {
      // Takes every ClarificationConsider event of the reduction, in any status, and marks it
      // Closed. CloseEvents does not save, so the change stays on the loaded objects.
      IEnumerable<CalendarEvent> events = GetEventsFor(
        reduction: reduction,
        eventTypes: ClarificationEventTypes
        );

      CloseEvents(events);
    }

    /// <summary>
    /// Помечает событие "Час Х" при достижении первой контрольной даты как перенесенное, так как была подана одна часть.
    /// </summary>
    /// <param name="reduction">Торги</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MarkConsiderLotParticipantFirstPartsEventAsPerformed(Reduction reduction)
    {
      // Nothing happens unless the reduction has at least one ConsiderLotParticipant event. These
      // events are queried once for the count and again for closing.
      if (
        GetEventsFor(
          reduction: reduction,
          eventType: CalendarEventType.ConsiderLotParticipant
          ).Count() > 0
      )
      {
        // The ConsiderLotParticipant events are set to Closed in memory only.
        CloseEvents(
          GetEventsFor(
            reduction: reduction,
            eventType: CalendarEventType.ConsiderLotParticipant
            )
          );

        // Not-performed ConsiderLotParticipantFirst events are then marked performed, each saved
        // by MarkAsPerformed.
        IEnumerable<CalendarEvent> events = GetEventsFor(
          reduction: reduction,
          eventType: CalendarEventType.ConsiderLotParticipantFirst,
          notPerformed: true
          );

        foreach (CalendarEvent calendarEvent in events)
        {
          calendarEvent.MarkAsPerformed();
        }
      }
    }

    /// <summary>
    /// Создает события по рассмотрению конкретного документа в рамках части
    /// </summary>
    /// <param name="reduction"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateConsiderLotParticipantSecondPartsEvent(Reduction reduction)
    {
      // Custom data is loaded first. No event is created when IsAnyParticipantFirstPartsExists
      // finds no first parts.
      reduction.LoadCustomData();

      //если первых частей нет - вторые части не рассматриваются
      if (!IsAnyParticipantFirstPartsExists(reduction))
        return;

      // The event type is ConsiderLotParticipantFirst. It runs from midnight of
      // ProtocolExpirationDate (MinValue when that is null) to the date given by
      // GetConsiderationBeginDate.
      CreateEvents(
        CalendarEventType.ConsiderLotParticipantFirst,
        reduction.ProtocolExpirationDate.GetValueOrDefault().Date,
        GetConsiderLotParticipantSecondPartsCalendarEventExpirationDate(reduction),
        reduction);
    }

    /// <summary>
    /// Помечает событие "Час Х" второго этапа рассмотрения как перенесенное.
    /// </summary>
    /// <param name="reduction">Торги</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MarkConsiderLotParticipantSecondPartsEventAsPerformed(Reduction reduction)
    {
      // Applies the InProgress and Overdue transitions of MarkAsPerformed but leaves
      // PerformanceDate unchanged.
      IEnumerable<CalendarEvent> events = GetEventsFor(
          reduction: reduction,
          eventType: CalendarEventType.ConsiderLotParticipantFirst,
          notPerformed: true
          );

      foreach (CalendarEvent calendarEvent in events)
      {
        if (calendarEvent.CalendarEventStatus.ID == CalendarEventStatus.InProgress.ID)
        {
          calendarEvent.CalendarEventStatus = CalendarEventStatus.Performed;
        }
        else if (calendarEvent.CalendarEventStatus.ID == CalendarEventStatus.Overdue.ID)
        {
          calendarEvent.CalendarEventStatus = CalendarEventStatus.PerformedWithDelay;
        }
        // Every loaded event is saved, including PerformedWithDelay events that matched the
        // not-performed filter and kept their status.
        calendarEvent.Save();
      }
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static DateTime GetConsiderLotParticipantFirstPartsCalendarEventExpirationDate(Reduction reduction)
    {
      // Returns the same date as the second-parts variant.
      return GetConsiderLotParticipantSecondPartsCalendarEventExpirationDate(reduction);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static DateTime GetConsiderLotParticipantSecondPartsCalendarEventExpirationDate(Reduction reduction)
    {
      // Custom data is loaded here, and GetConsiderationBeginDate loads it again before reading
      // MaxAnketi.
      reduction.LoadCustomData();

      //Дата окончания рассмотрения соответствует самой ранней дате рассмотрения накопленной анкеты победителя.
      return GetConsiderationBeginDate(reduction);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateAnswerToRequestEvent(RequestForClarificationDoc request)
    {
      // A request created after RequestEndDate uses its own creation day; otherwise the request
      // end day is used. Begin and expiration get the same midnight: created on day 5 with an end
      // on day 4 gives day 5 00:00 for both, and created on day 3 gives day 4 00:00.
      bool createdAndLate = request.CreationDate.Value > request.Reduction.RequestEndDate;

      CreateEvents(CalendarEventType.ReplyToRequest
                   , createdAndLate ? request.CreationDate.Value.Date : request.Reduction.RequestEndDate.Value.Date,
                   createdAndLate ? request.CreationDate.Value.Date : request.Reduction.RequestEndDate.Value.Date, request.Reduction,
                   requestForClarificationDoc: request);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MarkAnswerToRequestEventAsPerformed(RequestForClarificationDoc request)
    {
      // Loads the not-performed events tied to the request, with only their type.
      BaseCollection<CalendarEvent> notPerformedEvents = new BaseCollection<CalendarEvent>();
      notPerformedEvents.SetFilter(new Filter(Criterion.Create("RequestForClarificationDoc", request),
                                              Criterion.Create("CalendarEventStatus", NotPerformedEventStatuses, CriterionOperator.In)));
      notPerformedEvents = GetCollection<CalendarEvent>(notPerformedEvents, new PathsCollection("CalendarEventType"));

      foreach (CalendarEvent calendarEvent in notPerformedEvents)
      {
        // Only events whose type Code is exactly "ReplyToRequest" are marked performed and saved;
        // here the code is compared without trimming.
        if (calendarEvent.CalendarEventType.Code == "ReplyToRequest")
        {
          calendarEvent.MarkAsPerformed();
        }
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEventsForAuction(Reduction reduction)
    {
      // Clarification events are closed in memory first, before the checks below can return early,
      // so they are closed whichever branch runs.
      CloseClarificationEvents(reduction);

      // The process is looked up by its GUID, and its execution histories are loaded with
      // PassageDateEnd and ordered by StepOrder; index 0 below is the first of that order.
      Process currentOrganizerProcess = BaseObject.ByGuid<Process>(LanvaFenOtbId.Order.Process.OrderAll);

      currentOrganizerProcess.ProcessExecutionHistories =
        currentOrganizerProcess.Context.GetProcessExecutionHistories(
          new PathsCollection("PassageDateEnd"),
          BaseObject.CreateFilter<ProcessExecutionHistory>(
            Criterion.Create("ProcessExecutionID", currentOrganizerProcess)),
          0,
          0,
          new OrderCollection(new MemberOrder("StepOrder", 1)),
          null,
          true);

      // Participants are the non-null ReductionCustomer links of all the reduction's events. A
      // customer appears once per event, so duplicates are kept.
      List<ReductionCustomer> participants = new List<ReductionCustomer>(
        Enumerable.Select(GetEventsFor(reduction: reduction),
                          @event => @event.ReductionCustomer).Where(customer => customer != null));

      // A participant is kept when the first execution history of a freshly fetched process has a
      // PassageDate at or after the PassageDateEnd of the first history loaded above.
      List<ReductionCustomer> firstPartsMembers = new List<ReductionCustomer>(
        participants.Where(customer =>
        ByGuid<Process>(LanvaFenOtbId.Order.Process.OrderAll).ProcessExecutionHistories[0].PassageDate >=
        currentOrganizerProcess.ProcessExecutionHistories[0].PassageDateEnd));

      // True when both lists hold the same IDs in the same order, including when both are empty.
      bool allParticipantsIsIncluded = firstPartsMembers.ConvertAll(i => i.ID).SequenceEqual(participants.ConvertAll(i => i.ID));

      // PassedLotParticipantAuctionEventCreation ends the method before any event is created.
      if (PassedLotParticipantAuctionEventCreation(reduction))
      {
        return;
      }

      if (NeedToCreateConsiderLotParticipantFirstPartsEvents(reduction))
      {
        // For Completed or NotExecuted reductions, each of these cases gives a
        // ConsiderLotParticipant event lasting one year from midnight of ProtocolExpirationDate:
        // zero or one first-parts members, or more than one with all participants included. A
        // ProtocolExpirationDate on day 10 of a month gives an expiration on the same day one year
        // later.
        if ((int)reduction.State.ID == (int)_ReductionState.Guid(ReductionState.Completed) ||
            (int)reduction.State.ID == (int)_ReductionState.Guid(ReductionState.NotExecuted))
        {
          if (firstPartsMembers.Count == 1
              || firstPartsMembers.Count == 0)
          {
            CreateEvents(
              CalendarEventType.ConsiderLotParticipant, DateTime.Parse(reduction.
                                                                               ProtocolExpirationDate.
                                                                               GetValueOrDefault().
                                                                               Date.
                                                                               ToShortDateString()),
              DateTime.Parse(reduction.
                               ProtocolExpirationDate.
                               GetValueOrDefault().
                               Date.
                               AddYears(1).
                               ToShortDateString()),
              reduction);
          }
          else if (firstPartsMembers.Count > 1)
          {
            if (allParticipantsIsIncluded)
            {
              CreateEvents(
                CalendarEventType.ConsiderLotParticipant, DateTime.Parse(reduction.
                                                                                 ProtocolExpirationDate.
                                                                                 GetValueOrDefault().
                                                                                 Date.
                                                                                 ToShortDateString()),
                DateTime.Parse(reduction.
                                 ProtocolExpirationDate.
                                 GetValueOrDefault().
                                 Date.
                                 AddYears(1).
                                 ToShortDateString()),
                reduction);
            }
            else
            {
              // Otherwise the expiration is the latest ExpirationDate among participants whose
              // request information was rejected. With no rejected participant, Max returns null
              // and the expiration becomes DateTime.MinValue.
              DateTime? expirationDate =
                participants.Where(
                  customer =>
                  customer.RequestInformationFieldParsed.RequestInformationStateStatus ==
                  RequestInformationState._Status.Rejected).Max(
                    customer =>
                    customer.RequestInformationFieldParsed.RequestInformationStateParsed.RequestInformationStateStep.
                      ExpirationDate);

              CreateEvents(
                CalendarEventType.ConsiderLotParticipant, DateTime.Parse(reduction.
                                                                                 ProtocolExpirationDate.
                                                                                 GetValueOrDefault().
                                                                                 Date.
                                                                                 ToShortDateString()),
                DateTime.Parse(expirationDate.GetValueOrDefault().Date.ToShortDateString()),
                reduction);
            }
          }
          // This branch always returns, so the ConsiderLotPartFirst event further down is never
          // created for Completed or NotExecuted reductions.
          return;
        }
        else
        {
          // For other states, a single participant who is not among the first-parts members gets a
          // one-year ConsiderLotParticipant event instead. Every other case falls through to the
          // one-year ConsiderLotPartFirst event.
          if (participants.Count == 1)
          {
            if (!firstPartsMembers.Exists(i => i.ID == participants[0].ID))
            {
              CreateEvents(
                CalendarEventType.ConsiderLotParticipant, DateTime.Parse(reduction.
                                                                                 ProtocolExpirationDate.
                                                                                 GetValueOrDefault().
                                                                                 Date.
                                                                                 ToShortDateString()),
                DateTime.Parse(reduction.
                                 ProtocolExpirationDate.
                                 GetValueOrDefault().
                                 Date.
                                 AddYears(1).
                                 ToShortDateString()),
                reduction);

              return;
            }
          }
        }
        CreateEvents(
          CalendarEventType.ConsiderLotPartFirst, DateTime.Parse(reduction.
                                                                           ProtocolExpirationDate.
                                                                           GetValueOrDefault().
                                                                           Date.
                                                                           ToShortDateString()),
          DateTime.Parse(reduction.
                           ProtocolExpirationDate.
                           GetValueOrDefault().
                           Date.
                           AddYears(1).
                           ToShortDateString()),
          reduction);
      }
      else
      {
        // When no first-parts events are needed, a one-year ConsiderLotParticipant event is
        // created.
        CreateEvents(
          CalendarEventType.ConsiderLotParticipant
          , DateTime.Parse(reduction.
                             ProtocolExpirationDate.
                             GetValueOrDefault().
                             Date.
                             ToShortDateString())
          , DateTime.Parse(reduction.
                             ProtocolExpirationDate.
                             GetValueOrDefault().
                             Date.
                             AddYears(1).
                             ToShortDateString()),
          reduction);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static bool NeedToCreateConsiderLotParticipantFirstPartsEvents(Reduction reduction)
    {
        // Returns false whenever MustEnterFirstProtocol has no value; only its presence is
        // checked, never the value itself.
        if (!reduction.MustEnterFirstProtocol.HasValue)
            return false;
      IEnumerable<CalendarEvent> events = GetEventsFor(
        reduction: reduction
        );

      foreach (CalendarEvent calendarEvent in events)
      {
        // The type code is trimmed before comparison. The first event of type
        // ContractProjectConsider, NotSignedContract or SignedContract returns true; otherwise the
        // loop finishes and false is returned.
        switch (calendarEvent.CalendarEventType.Code.Trim())
        {
          case "ContractProjectConsider":
          case "NotSignedContract":
          case "SignedContract":
            {
              return true;
            }
          default:
            break;
        }
      }
      return false;
    }

    #endregion
    #endregion
  }
}
