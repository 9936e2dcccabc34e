namespace Order.Common
{
    using ORM.Engine;
    using System;
    using System.Linq;

    /// <summary>
    /// Исполнение предписаний ФАС
    /// </summary>
    [Serializable]
    public partial class ComplaintExecution : BaseObject
    {
        #region Properties

        /// <summary>
        /// Является ли запись исполнения предписания обязательной для создания пакета с ООС
        /// </summary>
        public bool Требуется_пакет_с_ООС
        {
            get
            {
                // A purchase without categories never requires the package.
                if (Order.Purchase.Categories.Length == 0) return false;
                // A single category that is not the main category also never requires it.
                if (Order.Purchase.Categories.Length == 1 && Order.Purchase.MainCategory == null) return false;

                // Правило оставлено для обратной совместимости
                return State.ID == 2 && HasAction(ComplaintExecutionActionType.ReceivingFASDocument) && ReasonType != null && ReasonType.ID == 1;
            }
        }

        /// <summary>
        ///  Фабричное свойство получения значения вынесенного предписания в строковом представлении
        /// </summary>
        public string Вынесенное_предписание
        {
            get
            {
                // The reason type class takes precedence over the judgement document text.
                if (this.ReasonType != null)
                {
                    if (this.ReasonType.ClassID == 1)
                        return "Частичное удовлетворение требований";

                    if (this.ReasonType.ClassID == 2)
                        return "Удовлетворение требований";
                }

                if (this.JudgementDocument != null)
                {
                    var judgementText = this.JudgementDocument.ComputeTextContent();
                    // A whitespace-only document text falls through to the fixed fallback message.
                    if (!String.IsNullOrWhiteSpace(judgementText))
                        return judgementText;
                }

                return "Нам не удалось определить вынесенное предписание";
            }
        }
        /// <summary>
        /// Определить, требуется ли блокировка действий в результате предписания
        /// </summary>
        public bool IsBlockedByComplaintExecution
        {
            get
            {
                // && binds tighter than ||. State 1 blocks regardless of the reason type; state 2
                // blocks only when a non-empty reason type is set.
                return State.ID == 1 || State.ID == 2 && ReasonType != null && !ReasonType.IsEmpty;
            }
        }
        /// <summary>
        /// Определить, требуется ли создавать новое событие в ходе рассмотрения жалобы
        /// </summary>
        public bool NeedToCreateComplaintExecutionEvent
        {
            get
            {
                // An event is created only when the comment holds no money value.
                return !this.Comment.HasMoney();
            }
        }
        /// <summary>
        /// Требуется ли вносить запись в заказе о новом исполнении предписания ФАС
        /// </summary>
        public bool IsComplaintExecutionConsiderationRequired
        {
            get
            {
                // При защите ОТЗ исполнения предписания не создаются
                if (Order.Purchase.DocPackage != null) return false;
                // The null-conditional operator makes a missing reason type count as "not
                // ЗащитаОТЗ", so consideration is required.
                if (ReasonType?.Name == ReasonTypeConstants.ЗащитаОТЗ) return false;
                return true;
            }
        }

        /// <summary>
        /// Требуется ли создавать запись в методике о решении жалобы
        /// </summary>
        public bool IsJudgementConsiderationRequired
        {
            get
            {
                // Only an unsaved record (ID 0) needs the record, and only when the purchase does
                // not update the method on its own.
                return ID == 0 && !Order.Purchase.Update_Method_FAS;
            }
        }

        /// <summary>
        /// Требуется ли начинать работу с первой частью согласно ФЗ-Э
        /// </summary>
        public bool IsAllowedToStartFirstPartConsideration
        {
            get
            {
                // Start is allowed only when no participant holds state 7, and no participant
                // holds state 3 or 26 that still counts. Outside Is_44 such a participant always
                // counts; under Is_44 it counts only while ReviseFinishDate is null or later than
                // now.
                return !Order.Participants.Any(
                    x => x.ParticipationState.ClassID == 7 || // Получивший согласие (для уточненного указан связанный документ)
                        ((x.ParticipationState.ClassID == 3 || x.ParticipationState.ClassID == 26) && // Один из кандидатов на согласие или неактуального
                         (!Order.Purchase.Is_44
                          || (x.ReviseFinishDate == null ||
                               x.ReviseFinishDate.GetValueOrDefault() > DateTime.Now)) // Согласие без отмены или со сроком согласия в будущем 
                        ));
            }
        }

        /// <summary>
        /// Проверяет, выполнено ли одно из условий:
        /// - выполняемое действие есть в контекстном меню
        /// - contextMenu == null (возможные действия не сужены по контекстному меню)
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool HasAction(ComplaintExecutionActionType type)
        {
            // The menu lookup runs before the duplicate check. Moving it below the check changes
            // nothing in the result, but the call is made even when the answer is already false.
            var contextMenuCondition = Order.Purchase.GetMenuStep().HasStep(type.ClassID);

            // An action already recorded for this execution always wins: the method returns false
            // before the context menu or the state rules are consulted, so each action type can be
            // taken only once.
            if (Actions.Any(p => ((ComplaintExecutionAction)p).ActionType.ClassID == type.ClassID))
                return false;
            if (contextMenuCondition) return true;

            // Each entry is evaluated only for its own action type; the method returns true if any
            // entry holds. Entries that read ReasonType check it for null first.
            var conditionList = new[]
            {
                // Необходимо "получить предписание"
                type == ComplaintExecutionActionType.ReceivingFASDocument,
                
                // Необходимо "продлить дату окончания подачи заявок"
                type == ComplaintExecutionActionType.ExtendSubmissionEndDate &&
                (State.ID == 1 || State.ID == 2 && ExtendSubmissionEndDate),
                // Необходимо "заполнить протокол ООС ФАС"
                type == ComplaintExecutionActionType.FillOosFASProtocol && State.ID == 2 && ReasonType != null && !ReasonType.IsEmpty,
                // Необходимо "вернуть запросы из закрытых ящиков в открытые"
                type == ComplaintExecutionActionType.ReturnRequestsToParticipants && State.ID == 2 && ReasonType != null && !ReasonType.IsEmpty,
                // Необходимо "перенести сроки подачи заявок"
                type == ComplaintExecutionActionType.ReblockRequestsPeriod && State.ID == 2 && ReasonType != null && (ReasonType.IsEmpty ||
                // для предписания по жалобе может быть корректировка дат в случае другого вынесенного предписания
                    !ReasonType.IsEmpty && Purchase.FAS_Complaint_Judgement_Ticket != null &&
                    Purchase.FAS_Complaint_Judgement_Ticket.FAS_Complaint_Judgement.Class == ReasonType),
                // Отмена протокола
                type == ComplaintExecutionActionType.CancelProtocol && State.ID == 2 && ReasonType != null && (ReasonType.IsEmpty ||
                // для предписания по жалобе может быть корректировка дат в случае другого вынесенного предписания
                    !ReasonType.IsEmpty && Purchase.FAS_Complaint_Judgement_Ticket != null &&
                    Purchase.FAS_Complaint_Judgement_Ticket.FAS_Complaint_Judgement.Class == ReasonType),
                // Корректировка дат
                type == ComplaintExecutionActionType.CorrectDates && State.ID == 2 && ReasonType != null &&
                    (ReasonType.IsEmpty || 
                     ReasonType.ClassID != OosReasonTypeConstants.Удовлетворение_требований || 
                     Purchase.FAS_Complaint_Review_Ticket != null && 
                     Purchase.FAS_Complaint_Review_Ticket.FAS_Complaint_Review != null && 
                     Purchase.FAS_Complaint_Review_Ticket.FAS_Complaint_Review.Reduction != null),
                // Корректировка дат (только для ФЗ44)
                type == ComplaintExecutionActionType.CorrectDatesFD44 && State.ID == 2 && Purchase.Is_44 && Reduction != null,
                // разместить уточненный протокол ООС ФАС
                type == ComplaintExecutionActionType.RepeatToPublishOosFASProtocol && ProtocolTypeToReplace != null && 
                   (State.ID == 1 || State.ID == 2 && ReasonType != null && ReasonType.ID == OosReasonType.Удовлетворение_требований),
                // Публикация или прерывание публикации протоколов
                type == ComplaintExecutionActionType.CancelProtocolsPublication &&
                State.ID == 2 &&
                ReasonType != null && ReasonType.ID == OosReasonType.Удовлетворение_требований,
            };
            return conditionList.Any(cond => cond);
        }

        /// <summary>
        /// Требуется ли сброс дат в связи с попаданием даты начала подачи заявок
        /// в промежуток резкой смены права на обжалование
        /// </summary>
        /// <returns></returns>
        public bool IsDatesResetRequired()
        {
            // Both a document date and a trade begin date are required; DateTime.MinValue is
            // treated the same as an absent document date.
            if (DocDate != null && DocDate != DateTime.MinValue && TradeBeginDate.ReceivedValue())
            {
                var typeNameStr = String.Empty;
                if (AuthorityType != null)
                    typeNameStr = AuthorityType.Name;

                OosReasonType oosReasonType = null;
                // An empty or missing setting leaves oosReasonType null, so only the fixed
                // date-range rule below can apply.
                var reasonTypePath = CommonSystem.Config.App.Get("Order.Common.ComplaintExecution.ПредписаниеТребующееСбросаДатТорговСвязиСИзменениемПереченяОбрабатываемыхЖалоб", string.Empty);
                if (!string.IsNullOrWhiteSpace(reasonTypePath))
                {
                    // The expression result is expected as text of the form "name=id"; the part
                    // after the first '=' is parsed as the class ID. Text without '=' throws
                    // IndexOutOfRangeException, and non-numeric text throws FormatException.
                    var resultClassIdStr = PathExpressionExecutor.Instance.Execute(reasonTypePath, new BaseObject[] { Order }, ExecutionScheme.Independent).ToString();
                    var reasonTypeIdStr = resultClassIdStr.Split('=')[1];
                    var reasonTypeId = Convert.ToInt32(reasonTypeIdStr);
                    // First throws InvalidOperationException when no reason type has that class
                    // ID.
                    oosReasonType = OosReasonType.GetAll().First(rt => rt.ClassID == reasonTypeId);
                }

                // Only the ФАС authority type qualifies. After that, either full satisfaction with
                // a trade begin date within the inclusive range 1 July to 29 August 2011, or a
                // reason type equal to the configured one.
                if (typeNameStr == OosAuthorityTypeConstants.ФАС &&
                    (ReasonType != null &&
                     ((ReasonType.ClassID == OosReasonTypeConstants.Удовлетворение_требований &&
                        TradeBeginDate >= new DateTime(2011, 07, 01) && TradeBeginDate <= new DateTime(2011, 08, 29)) ||
                      oosReasonType == ReasonType)))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Возвращает null, если дата рассмотрения жалобы указана корректно, либо сообщение об ошибке
        /// </summary>
        /// <returns></returns>
        public string CheckComplaintExecutionDates()
        {
            var complaintExecution = this;
            if (Purchase.FAS_Complaint_Review_Ticket != null
                && Purchase.FAS_Complaint_Review_Ticket.FAS_Complaint_Review != null
                && Purchase.FAS_Complaint_Review_Ticket.FAS_Complaint_Review.Reduction != null)
            {
                // Расчетная начальная дата рассмотрения
                var tradeDates = complaintExecution.ComputeMinConsiderationBeginDate(Purchase.Customer.TimeZoneShift);

                // Both comparisons must hold. The date-only check lets a begin date earlier on the
                // same calendar day as the minimum pass; for example, 10:00 against a minimum of
                // 15:00 on the same day is accepted.
                if (complaintExecution.ConsiderationBeginDate != null
                    // Начальная дата на форме меньше минимальной даты
                    && complaintExecution.ConsiderationBeginDate < tradeDates
                    // пересчитанная дата из окончательной даты меньше минимальной
                    && complaintExecution.ConsiderationBeginDate.Value.Date < tradeDates.Date)
                {
                    return "Укажите корректную дату начала рассмотрения" + System.Environment.NewLine + string.Format(
                        @"(рассмотрение жалоб по данному предписанию может начинаться не ранее {0} {1})",
                        FAS_Complaint_Review_TicketConstants.Результат_положительный.ToLower(),
                        tradeDates.ToString("d MMMM yyyy HH:mm"));
                }
            }

            // Дата рассмотрения занесена корректно
            return null;
        }

        /// <summary>
        /// Вычисляет минимальную дату рассмотрения жалобы (по предписанию).
        /// При этом необходимо нормировать дату, поскольку в процессе рассмотрения можно
        /// расширить подачу заявок, у заказчиков могут быть разные часовые пояса
        /// </summary>
        /// <param name="timeZoneShift"></param>
        /// <returns></returns>
        public DateTime ComputeMinConsiderationBeginDate(TimeSpan timeZoneShift)
        {
            var minConsiderationDate = Order.Purchase.ComputeMinConsiderationBeginDate(ComputeResultsProtocolPublicationAllowedStartDate());

            // A null day count adds nothing. For example, a minimum of 12:00, 3 days and a shift
            // of 3 hours give 09:00 three days later.
            var days = TimeSpan.FromDays(MinDaysToRequestConsiderationStartDate == null ? 0 : MinDaysToRequestConsiderationStartDate.Value);
            // The customer's time zone shift is subtracted so the result is expressed relative to
            // the shifted clock; a negative shift moves the date later.
            return minConsiderationDate + days - timeZoneShift;
        }

        public DateTime? ComputeResultsProtocolPublicationAllowedStartDate()
        {
            // ... для даты начала показа результатов рассмотрения по данному предписанию
            var petition = Order.Petitions.FirstOrDefault(p => p.ClassID == (int)KnownPetitions.СформироватьПротоколРезультатовЗаКоторыйНеОтвечаетЗаказчикИПолучитьПодписи);

            // Если предписание по проекту документации, оно не нарушивается публикацией протоколов
            if (Order.ProjectservedDoc != null &&
                petition != null &&
                Order.ProjectservedDoc.ProjectPetitions.Any(p => p.Petition == petition)) return null;

            var tradeProtocol = Order.Protocols.FirstOrDefault(p => p.ClassID == (int)ProtocolTypeConstants.ProtocolResult);
            // Without a results protocol there is no publication start date, and null is returned.
            if (tradeProtocol == null) return null;

            return tradeProtocol.CreationDate;
        }

        #endregion

        #region BasePayment Overrides
        public bool IsProtocolReplacementRequired
        {
            get
            {
                // Replacement applies only to Is_44 purchases, and this getter reads configuration
                // on every call through ProtocolTypeToReplace.
                return Order.Purchase.Is_44 &&
                       ProtocolTypeToReplace != null;
            }
        }

        public ProtocolType ProtocolTypeToReplace
        {
            get
            {
                var config = CommonSystem.Config.App.Get("Order.Common.ComplaintExecution.CorrectTradeProtocolType");
                // When no entry matches the configured name, FirstOrDefault yields the default
                // tuple. If the entries are a reference Tuple, reading Item2 on it throws
                // NullReferenceException; if they are a ValueTuple, the result is null and the
                // protocol is not replaced.
                return _baseProtocolTypesToReplace.FirstOrDefault(block => block.Item1 == config).Item2;
            }
        }

        public static new PathsCollection AllBaseAttributes
        {
            get { return BaseAttributes; }
        }

        #endregion

        #region Basic properties



        /// <summary>
        /// This hides BaseObject.ID; code that reads the ID through a BaseObject reference gets the
        /// base value, not this one.
        /// </summary>
        public new int ID { get; set; }

        public Reduction Reduction { get; set; }

        public ComplaintExecutionState State { get; set; }

        public string Comment { get; set; }

        public DateTime CreateDate { get; set; }

        public DateTime LastActionDate { get; set; }

        public DocumentFile JudgementDocument { get; set; }

        public string JudgementComment { get; set; }

        public DateTime? ConsiderationBeginDate { get; set; }

        public DateTime? ConsiderationEndDate { get; set; }

        public DateTime? TradeBeginDate { get; set; }

        public bool ExtendSubmissionEndDate { get; set; }

        public bool ReturnRequestsToParticipants { get; set; }

        public bool HasMaintenanceReblockingPeriod { get; set; }

        public bool KeepDates { get; set; }

        public int? MinDaysToRequestConsiderationStartDate { get; set; }

        public bool? WorkdaysConsiderationDate { get; set; }

        public int? DaysToReblockingDate { get; set; }

        public bool? WorkdaysReblockingDate { get; set; }

        public int? MinDaysToResultsProtocolPublicationDate { get; set; }

        public bool? WorkdaysResultsProtocolPublicationDate { get; set; }

        public ChildList Actions { get; }

        public OosReasonType ReasonType { get; set; }

        public string CourtOrAuthorityName { get; set; }

        public string DocName { get; set; }

        public DateTime? DocDate { get; set; }

        public string DocNumber { get; set; }

        public string CheckResultNumber { get; set; }

        public string PrescriptionNumber { get; set; }

        public string Foundation { get; set; }

        public OosAuthorityType AuthorityType { get; set; }

        public DateTime? DecisionDate { get; set; }

        public bool SendProtocolReplacedNotifications { get; set; }

        public ChildList Files { get; }

        public bool RescindReduction { get; set; }

        #endregion
    }
}
