using Order.Common;
using ORM.Engine;
using ORM.Engine.Cfg;
using ORM.Engine.SchemaBuilder;
using ORM.Engine.SchemaBuilder.Column;
using RestApiService.Client.RestApiServiceReference;
using Rts.Tender.RestApiService.Contracts.Notifications;
using Rts.Tender.RestApiService.Contracts.Notifications.v2;
using RTS.Web.Utils;
using Rts.Tender.CommonServices.Notifications;
using SecurityService.Client;
using Services.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CustomerSortingField = Order.Common.Customer.Sorting.Field;
using LotParticipantSortingField = Order.Common.LotParticipant.Sorting.Field;
using RealtyTradeReduction = Rts.RealtyTradeData.Reduction;
using Rts.RestApiContracts;
using System.Runtime.CompilerServices;

namespace Order.Common
{
    /// <summary>
    /// Торги организованные по 94 ФЗ или 44 ФЗ.
    /// </summary>
    [Serializable]
    public partial class Reduction : BaseObject
    {
        #region Доступ к полям объекта

        /// <summary>
        /// The time is read once, so every participant in one call gets the same unblock date. When
        /// the event is null, only the dates are updated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetUnblockDateNow(IEnumerable<LotParticipant> lotParticipants, LotParticipantUnblockEvent lotParticipantUnblockEvent)
        {
            var unblockDateNow = DateTime.Now;

            foreach (var lotParticipant in lotParticipants)
            {
                lotParticipant.UpdateUnblockDate(unblockDateNow);

                // A null event is allowed and means nothing is recorded besides the date.
                if (lotParticipantUnblockEvent != null)
                    lotParticipantUnblockEvent.AddLotParticipant(lotParticipant);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ExportProtocolEFInvalidationFL44_OOS_5_1(bool includeFileContent, int oldIndexNum, NotificationObject notificationObject)
        {
            // The trading protocol's number and print form, with the reason of the cancellation when there is one.
            var xml = ReductionEFExport.Begin("fcsProtocolEFInvalidation", this, oldIndexNum, notificationObject, null);
            ReductionEFExport.Element(xml, "protocolNumber", ProtocolTradeNumber);
            var cancelReason = new XmlTools();
            AddProtocolCancelReason(cancelReason);
            xml.Append(cancelReason);
            ReductionEFExport.AppendFiles(xml, includeFileContent, "printForm", ProtocolTrade);
            return ReductionEFExport.End(xml, "fcsProtocolEFInvalidation");
        }

        /// <summary>
        /// Экспортировать протокол ЕФ на 44ФЗ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExportProtocolEF1FL44_OOS_4_4(
            bool includeFileContent,
            int oldIndexNum,
            NotificationObject notificationObject,
            int? versionModification = null)
        {
            return ReductionEFExport.ExportProtocolEF1FL44_OOS_4_4(
                this,
                includeFileContent,
                oldIndexNum,
                notificationObject,
                versionModification
                );
        }

        /// <summary>
        /// Экспортировать итоговый протокол ЕФ на 44ФЗ
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExportProtocolEF2FL44_OOS_4_4(bool includeFileContent, int oldIndexNum, NotificationObject notificationObject)
        {
            return ReductionEFExport.ExportProtocolEF2FL44_OOS_4_4(this, includeFileContent, oldIndexNum, notificationObject);
        }

        /// <summary>
        /// Экспортировать отдельный протокол ЕФ на 44ФЗ
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExportProtocolEF3FL44_OOS_4_4(
            bool includeFileContent,
            int oldIndexNum,
            NotificationObject notificationObject,
            int? versionModification = null)
        {
            return ReductionEFExport.ExportProtocolEF3FL44_OOS_4_4(
                this,
                includeFileContent,
                oldIndexNum,
                notificationObject,
                versionModification
                );
        }

        /// <summary>
        /// Экспортировать протокол ЕФ Об отмене процедуры закупки на 44ФЗ
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExportProtocolCancelFL44_OOS_4_4(bool includeFileContent,
            string protocolNumber,
            DocumentFile printForm,
            string comment,
            int oldIndexNum,
            List<BaseObject> files)
        {
            return ReductionEFExport.ExportProtocolCancelFL44_OOS_4_4(
                this,
                includeFileContent,
                protocolNumber,
                printForm,
                comment,
                oldIndexNum,
                files
                );
        }

        /// <summary>
        /// Экспортировать протокол ЕФ Об отмене аукциона
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ExportProtocolCancelFL94(
            bool IsIncludeFileContent,
            string protocolNumber,
            DocumentFile printForm,
            string comment,
            int oldIndexNum,
            List<BaseObject> files)
        {
            return ReductionEFExport.ExportProtocolCancelFL94(this, IsIncludeFileContent, protocolNumber, printForm, comment, oldIndexNum, files);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ExportTimeEFFL94(int oldIndexNum)
        {
            return ReductionEFExport.ExportTimeEFFL94(this, oldIndexNum);
        }

        /// <summary>
        /// Добавить ответ 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddAdmissionResult94FL(XmlTools builder, CommissionResult commissionResult)
        {
            ReductionEFExport.AddAdmissionResult94FL(builder, commissionResult);
        }

        /// <summary>
        /// Экспортировать первый протокол ЕФ на 94ФЗ
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ExportProtocolEF1FL94(bool includeFileContent, int oldIndexNum)
        {
            return ReductionEFExport.ExportProtocolEF1FL94(this, includeFileContent, oldIndexNum);
        }

        /// <summary>
        /// Экспортировать второй протокол ЕФ на 94ФЗ
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExportProtocolEF2FL94(bool includeFileContent, int oldIndexNum)
        {
            return ReductionEFExport.ExportProtocolEF2FL94(this, includeFileContent, oldIndexNum);
        }

        /// <summary>
        /// Экспортировать итоговый протокол ЕФ на 94ФЗ
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExportProtocolEF3FL94(bool includeFileContent, int oldIndexNum)
        {
            return ReductionEFExport.ExportProtocolEF3FL94(this, includeFileContent, oldIndexNum);
        }

        /// <summary>
        /// 44-ФЗ Последняя жалоба на торги
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComplaintExecution GetLastComplaintExecution()
        {
            // The result is cast with as, so it is null both when nothing is found and when the
            // record is of another type.
            return ComplaintExecution.GetLastComplaintExecutionByReductionId(ID) as ComplaintExecution;
        }

        /// <summary>
        /// 44-ФЗ Последняя жалоба с заполненным УД по указанного номера заявки и аукциона
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComplaintExecution GetLastComplaintExecutionByLotParticipantNumber(string reductionNumber, PathsCollection pathsCollection)
        {
            return ComplaintExecution.GetLastComplaintExecutionByLotParticipantNumber(reductionNumber, ID, pathsCollection) as ComplaintExecution;
        }
        /// <summary>
        /// 94-ФЗ Окончание периода уточнения данных протоколов
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsDatesResetRequired()
        {
            // True only for an FH-origin reduction that came from the exchange and has no Tid yet.
            return RealReduction.Origin == ReductionOrigin.FH &&
                   RealReduction.IsReductionFromFLexchange &&
                   RealReduction.Tid == null;
        }

        /// <summary>
        /// Sets the deadline and stamps the current time as the unblock date on every technically
        /// unblocked participant that has no permanent unblock event. The same participants' IDs
        /// are returned through the out array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetMaintanenceReblockingDeadline(DateTime maintenanceReblockingDeadline, LotParticipantUnblockEvent lotParticipantUnblockEvent, out int[] lotParticipantToReblockIds)
        {
            MaintenanceReblockingDeadline = maintenanceReblockingDeadline;

            // The array is built before any dates change. SetUnblockDateNow below evaluates the
            // same filter again, lazily, while it iterates.
            lotParticipantToReblockIds = LotParticipants.Where(lp => lp.TechnicalUnblocked == true && lp.GetPermanentUnblockEvent() == null).Select(lp => lp.ID).ToArray();

            SetUnblockDateNow(LotParticipants.Where(lp => lp.TechnicalUnblocked == true && lp.GetPermanentUnblockEvent() == null), lotParticipantUnblockEvent);
        }

        /// <summary>
        /// Продолжительность торгов
        /// </summary>
        /// <remarks>От начала торгов лота до их окончания; ноль, пока время окончания не наступило позже начала.</remarks>
        public TimeSpan Продолжительность_торгов { [MethodImpl(MethodImplOptions.NoInlining)] get => ReductionLot == null || ReductionLot.EndTime <= ReductionLot.TradeBeginDate ? TimeSpan.Zero : ReductionLot.EndTime - ReductionLot.TradeBeginDate; }

        /// <summary>
        /// Начальная цена торгов
        /// </summary>
        /// <remarks>Без начальной цены процедуры - сумма максимальных цен её заказчиков (НМЦК).</remarks>
        public decimal Начальная_цена_торгов { [MethodImpl(MethodImplOptions.NoInlining)] get => StartPrice ?? Заказчики_процедуры().Sum(rc => rc.MaxPrice); }

        /// <summary>
        /// Лучшая цена на торгах
        /// </summary>
        /// <remarks>Пока предложений нет, лучшая цена - начальная.</remarks>
        public decimal Лучшая_цена_торгов { [MethodImpl(MethodImplOptions.NoInlining)] get => Получить_список_предложений_отсортированный.Cast<LotParticipant>().Select(lp => (decimal?)lp.Index).FirstOrDefault() ?? Начальная_цена_торгов; }

        /// <summary>
        /// Размер обеспечения в рублях (система электронных торгов)
        /// </summary>
        /// <remarks>Сумма обеспечения заявок заказчиков процедуры (ReductionCustomer.TradeGuaranteeSum).</remarks>
        public decimal Размер_обеспечения_заявки_на_участие_в_рублях { [MethodImpl(MethodImplOptions.NoInlining)] get => CalculateTotalTradeGuaranteeSum(); }

        /// <summary>
        /// Направление торгов
        /// </summary>
        public string Направление_торгов { [MethodImpl(MethodImplOptions.NoInlining)] get => Направление_торгов_несекретное; }

        /// <summary>
        /// Направление торгов не секретное
        /// </summary>
        /// <remarks>Направление торгов открыто: на понижение или на повышение цены.</remarks>
        public string Направление_торгов_несекретное { [MethodImpl(MethodImplOptions.NoInlining)] get => DownturnTrading ? "На понижение" : "На повышение"; }

        /// <summary>
        /// Учитывать преференции
        /// </summary>
        /// <remarks>Процедура предоставляет преференции, и хотя бы одна заявка их заявила.</remarks>
        public bool Учитывать_преференции { [MethodImpl(MethodImplOptions.NoInlining)] get => HasEnabledReductionPreferences
            && LotParticipants.Any(lp => SearchByAttributes<LotParticipantPreference>(new System.Collections.Hashtable { { "LotParticipant", lp } }).Any(p => p.Enable != false)); }

        /// <remarks>Среди преференций процедуры есть действующие.</remarks>
        public bool HasEnabledReductionPreferences { [MethodImpl(MethodImplOptions.NoInlining)] get => SearchByAttributes<ReductionPreference>(new System.Collections.Hashtable { { "Reduction", this } }).Any(p => p.Enable); }

        /// <summary>
        /// Крайний срок публикации первого протокола (ч. 16 ст 3 94-ФЗ)
        /// </summary>
        /// <remarks>
        /// В аукционах по 44 и 223 не задается. Расчитывается автоматически в бд по 20 календарных дней до даты проведения торгов
        /// </remarks>
        public DateTime Крайний_срок_публикации_первого_протокола { [MethodImpl(MethodImplOptions.NoInlining)] get => FirstProtocolExpirationDateMSK ?? ReductionLot?.ConsiderationEndDate ?? default(DateTime); }

        /// <summary>
        /// Крайний срок публикации итогового протокола (ч. 16 ст 3 94-ФЗ)
        /// </summary>
        /// <remarks>Без заданного срока - три дня с публикации протокола проведения торгов (ч. 8 ст. 69 44-ФЗ).</remarks>
        public DateTime Крайний_срок_публикации_итогового_протокола { [MethodImpl(MethodImplOptions.NoInlining)] get => SecondProtocolExpirationDateMSK ?? TradeProtocolPublishDate?.AddDays(3) ?? default(DateTime); }

        /// <summary>
        /// Крайний срок направления проекта контракта заказчиком (для s_complete только 223)
        /// </summary>
        /// <remarks>Пять дней с публикации итогового протокола (ч. 2 ст. 70 44-ФЗ); до неё не задан.</remarks>
        public DateTime Крайний_срок_направления_проекта_контракта_заказчиком { [MethodImpl(MethodImplOptions.NoInlining)] get => ResultProtocolPublishDate?.AddDays(5) ?? default(DateTime); }

        /// <summary>
        /// Начало торгов по времени заказчика (то же мгновение со смещением его часового пояса)
        /// </summary>
        public DateTimeOffset TradeBeginDate_Local { [MethodImpl(MethodImplOptions.NoInlining)] get => TradeBeginDate.ToOffset(MoscowUtcOffset + GetCustomerTimeZoneShiftForTradeBeginDate(TradeBeginDate.DateTime)); }

        #endregion

        /// <summary>
        /// Pauses the trade. In s_begin the state becomes s_bladder through RealReduction, and the
        /// begin date is copied. In s_suspend a new status record is added, so the earlier pause
        /// time is kept. In any other state only StopDate is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Поставить_лот_на_пузу(DateTime stop_time, string comment)
        {
            //Если торги идут нужно немедленно остановить проведение торгов
            if (TenderState == TenderState.s_begin)
            {
                //Определить время пузы
                if (!RealReduction.GetSaveFlag())
                {
                    ErrorManager.AddStackTrace(new Exception("Данные по процедуре закупки находятся в рассинхронизированном с БД состоянии"));
                    return;
                }

                // The state is switched before TradeBeginDate is overwritten with the local begin
                // date.
                RealReduction.SetTenderState(TenderState.s_bladder, true);
                RealReduction.TradeBeginDate = TradeBeginDate_Local;
            }
            else if (TenderState == TenderState.s_suspend)
            {
                // Если торги уже пришли на пузу, то добавим в таблицу статусов новую запись, чтобы не затереть предыдущее время
                SetTenderState(TenderState.s_bladder, Customer_ID, comment, DateTimeOffset.Now);
            }

            //заполнить время пузы
            StopDate = stop_time;
        }

        /// <summary>
        ///	Рекомендации по участнику
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Торги_Рекомендации_по_ценовому_предложению(LotParticipant lot_part, out decimal recomended_best_val,
            out decimal from1, out decimal to1, out decimal from2, out decimal to2)
        {
            return Торги_Рекомендации_по_ценовому_предложению(lot_part, Шаг_торгов_максимальный, out recomended_best_val,
                out from1, out to1, out from2, out to2);
        }

        /// <summary>
        ///	Рекомендации по участнику
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Торги_Рекомендации_по_ценовому_предложению(LotParticipant lot_part, decimal step, out decimal recomended_best_val,
            out decimal from1, out decimal to1, out decimal from2, out decimal to2)
        {
            recomended_best_val = 0;
            from1 = to1 = 0;
            from2 = to2 = 0;

            // Участник, чьё предложение уже лучшее, своё предложение не улучшает (ч. 9 ст. 68 44-ФЗ).
            var best = Получить_список_предложений_отсортированный.Cast<LotParticipant>().FirstOrDefault();
            if (lot_part == null || best == lot_part)
                return false;

            // Первый диапазон - в пределах шага торгов от лучшей цены (от step до минимального шага, в
            // процентах начальной цены); рекомендуется лучшая цена, улучшенная на минимальный шаг.
            var sign = DownturnTrading ? -1 : 1;
            var bestPrice = Лучшая_цена_торгов;
            from1 = bestPrice + sign * Начальная_цена_торгов * step / 100;
            to1 = recomended_best_val = bestPrice + sign * Начальная_цена_торгов * Шаг_торгов_минимальный / 100;

            // Второй диапазон - между лучшей ценой и собственным предложением участника, без учета шага.
            if (lot_part.LastOfferDate != null)
            {
                from2 = bestPrice;
                to2 = lot_part.Index;
            }
            return true;
        }
        /// <summary>
        /// Вопрос : можно ли заказчику создать контракт
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsProtocolStateReadyForContractCreate(out string errorMessage)
        {
            // Контракт составляется по опубликованному итоговому протоколу (или протоколу единственной заявки).
            var ready = Протоколы(ProtocolType.Протокол_подведения_итогов).Concat(Протоколы(ProtocolType.Протокол_рассмотрения_единственной_заявки))
                .Any(p => p.PublicationDate != null);
            errorMessage = ready ? null : "Итоговый протокол не опубликован";
            return ready;
        }

        /// <summary>
        /// Вопрос : можно ли заказчику создать контракт
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_может_ли_заказчик_создать_контракт(Customer customer, out string err)
        {
            if (!IsProtocolStateReadyForContractCreate(out err))
                return false;

            err = Вопрос_Заключение_Контракта_заблокировано() ? "Заключение контракта заблокировано"
                : Победитель == null ? "Нет участника, с которым заключается контракт"
                : Запись_заказчика(customer) == null ? "Заказчик не участвует в процедуре"
                : Получить_контракт_заказчика(customer) != null ? "Контракт заказчика уже создан"
                : null;
            return err == null;
        }

        /// <summary>
        /// Получить контракт
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Contract Получить_контракт_заказчика(Customer customer)
        {
            return Запись_заказчика(customer)?.Contract;
        }

        /// <summary>
        /// Задать контракт
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Задать_контракт_заказчика(Customer customer, Contract contract)
        {
            // Контракт хранится в записи заказчика процедуры; без записи задать его некому.
            var reductionCustomer = Запись_заказчика(customer);
            if (reductionCustomer == null)
                return false;

            reductionCustomer.Contract = contract;
            reductionCustomer.Save();
            return true;
        }

        /// <summary>
        /// Вопрос : Можно удалять аукцион ?
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Разрешено_удалять()
        {
            // Удаляется только не размещенная процедура без заявок.
            return !Вопрос_Это_размещенный_лот() && !LotParticipants.Any();
        }

        /// <summary>
        /// Вопрос : Это размещенный заказчиком аукцион ?
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Это_размещенный_лот()
        {
            return PublicationDate != default(DateTime);
        }

        /// <summary>
        /// Вопрос : Можно ли изменить данные по аукциону ?
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Разрешено_вносить_изменения()
        {
            return Вопрос_Разрешено_вносить_изменения(out _);
        }

        /// <summary>
        /// Вопрос : Можно ли изменить данные по аукциону ?
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Разрешено_вносить_изменения(out string s)
        {
            // Изменения вносятся, пока процедура формируется или идет подача заявок и ее срок не истек.
            s = Вопрос_Наличие_Блокировки() ? "Процедура заблокирована"
                : State != null && !В_состоянии(ReductionState.Подача_заявок) ? "Подача заявок окончена"
                : Вопрос_Это_размещенный_лот() && Подача_заявок_окончена() ? "Срок подачи заявок истек"
                : null;
            return s == null;
        }

        /// <summary>
        /// Вопрос: Можно ли отменить аукцион?
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Можно_ли_отменить_аукцион()
        {
            return Вопрос_Можно_ли_отменить_аукцион(out _);
        }

        /// <summary>
        /// Вопрос: Можно ли отменить аукцион?
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Можно_ли_отменить_аукцион(out string s)
        {
            // Отменяется процедура, которая формируется или принимает заявки.
            s = В_состоянии(ReductionState.Отменен) ? "Процедура уже отменена"
                : Вопрос_Аукцион_заблокирован() ? "Процедура заблокирована"
                : State != null && !В_состоянии(ReductionState.Подача_заявок) ? "Подача заявок окончена, процедура не может быть отменена"
                : null;
            return s == null;
        }

        /// <summary>
        /// Используется для 1-го и 3-го протокола аукциона.
        /// Перед уходом с этой вкладки нужно сохранить модифицированные
        /// в таблице 'это протокол' регламентные даты протокола, и после 
        /// этого производить какие-либо действия которые могут создать 
        /// или отменить протокол 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Можно_ли_подать_протокол_рассмотрения_заявок(out string err, ReductionProtocol first_protocol)
        {
            return Можно_подать_протокол(first_protocol, ReductionState.Рассмотрение_заявок, "Процедура не на рассмотрении заявок", out err);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanCreateSingleRequestProtocol(ReductionProtocol singleRequestProtocol, out string errorMessage)
        {
            // Протокол единственной заявки один на процедуру и составляется, когда подана ровно одна заявка.
            errorMessage = Протоколы(ProtocolType.Протокол_рассмотрения_единственной_заявки).Any(p => p != singleRequestProtocol) ? "Протокол рассмотрения единственной заявки уже создан"
                : singleRequestProtocol?.PublicationDate != null ? "Протокол уже опубликован"
                : Вопрос_Аукцион_заблокирован() ? "Процедура заблокирована"
                : !В_состоянии(ReductionState.Рассмотрение_заявок) ? "Процедура не на рассмотрении заявок"
                : Получить_число_поданных_заявок != 1 ? "Подана не одна заявка"
                : null;
            return errorMessage == null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasSingleRequestProtocol()
        {
            return Протоколы(ProtocolType.Протокол_рассмотрения_единственной_заявки).Any();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanCreateSingleRequestProtocol(out string errorMessage)
        {
            return CanCreateSingleRequestProtocol(null, out errorMessage);
        }

        /// <summary>
        /// Вопрос: Можно ли подать итоговый протокол?
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Можно_ли_подать_итоговый_протокол(ReductionProtocol second_protocol)
        {
            return Вопрос_Можно_ли_подать_итоговый_протокол(out _, second_protocol);
        }

        /// <summary>
        /// Вопрос: Можно ли подать итоговый протокол?
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Можно_ли_подать_итоговый_протокол(out string err, ReductionProtocol second_protocol)
        {
            return Можно_подать_протокол(second_protocol, ReductionState.Подведение_итогов, "Процедура не на подведении итогов", out err);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFirstProtocolOneRequestDelayedPublication()
        {
            // Первый протокол по одной заявке ждет отложенной публикации.
            return Протоколы(ProtocolType.Протокол_рассмотрения_заявок)
                .Any(p => p.DelayedPublicationDate != null && p.PublicationDate == null && p.ProtocolLotParticipants.Count == 1);
        }

        /// <summary>
        /// Вопрос: Является ли аукцион состоявшимся?
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Аукцион_признан_состоявшимся()
        {
            // Аукцион не состоялся, если подано, допущено или признано соответствующими по вторым
            // частям меньше двух заявок или не было ни одного предложения о цене (LawText).
            return Получить_число_поданных_заявок > 1 && Допущенные_заявки_на_участие.Count > 1 && HasAnyPriceOffers()
                   && Допущенные_по_второй_части_заявки.Count > 1;
        }

        /// <summary>
        /// Вопрос: Можно ли добавить разъяснения ?
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Разрешено_добавлять_разъяснения(out string err)
        {
            // Разъяснения даются по размещенной процедуре до окончания подачи заявок.
            err = !Вопрос_Это_размещенный_лот() ? "Процедура не размещена"
                : Вопрос_Аукцион_заблокирован() ? "Процедура заблокирована"
                : !В_состоянии(ReductionState.Подача_заявок) || Подача_заявок_окончена() ? "Подача заявок окончена"
                : null;
            return err == null;
        }

        /// <summary>
        /// Вопрос: Можно ли подать запрос на разъяснения?
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Разрешено_подавать_запрос_на_разъяснения()
        {
            return Вопрос_Это_размещенный_лот() && В_состоянии(ReductionState.Подача_заявок) && !Подача_заявок_окончена();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Разрешено_подавать_запрос_на_разъяснения_результатов_аукциона(out string s)
        {
            // Результаты разъясняются после публикации итогового протокола, пока процедура не завершена.
            s = !Протоколы(ProtocolType.Протокол_подведения_итогов).Any(p => p.PublicationDate != null) ? "Итоговый протокол не опубликован"
                : В_состоянии(ReductionState.Контракты_заключены, ReductionState.Отменен, ReductionState.Завершена_без_заключения_контрактов) ? "Процедура завершена"
                : null;
            return s == null;
        }

        /// <summary>
        /// Шаг торгов - минимальное значение процентного изменения цены
        /// </summary>
        /// <remarks>Шаг аукциона - от 0,5 до 5 процентов начальной цены (ч. 6 ст. 68 44-ФЗ).</remarks>
        public decimal Шаг_торгов_минимальный { [MethodImpl(MethodImplOptions.NoInlining)] get => 0.5m; }

        /// <summary>
        /// Шаг торгов - максимальное значение процентного изменения цены
        /// </summary>
        public decimal Шаг_торгов_максимальный { [MethodImpl(MethodImplOptions.NoInlining)] get => 5m; }

        /// <summary>
        /// Получить число поданных заявок
        /// </summary>
        public int Получить_число_поданных_заявок { [MethodImpl(MethodImplOptions.NoInlining)] get => Полученные_заявки_на_участие.Count; }

        /// <summary>
        /// Получить список предложений отсортированный
        /// </summary>
        public List<BaseObject> Получить_список_предложений_отсортированный { [MethodImpl(MethodImplOptions.NoInlining)] get => По_предложениям(Получить_список_участников_сделавших_предложения); }

        /// <summary>
        /// Определить Участника с которым будет заключен контракт
        /// </summary>
        public LotParticipant Получить_предварительного_участника_с_которым_будет_заключен_контракт { [MethodImpl(MethodImplOptions.NoInlining)] get => Допущенные_заявки_на_участие_отсортированный_по_предложениям.Cast<LotParticipant>().FirstOrDefault(); }

        /// <summary>
        /// Получить победителей
        /// </summary>
        /// <remarks>Соответствующие по вторым частям заявки в порядке предложений: первая - победитель.</remarks>
        public List<BaseObject> Получить_победителей { [MethodImpl(MethodImplOptions.NoInlining)] get => Допущенные_по_второй_части_заявки_отсортированный_по_предложениям; }

        /// <summary>
        /// Получить 3x победителей
        /// </summary>
        public List<BaseObject> Получить_3x_победителей { [MethodImpl(MethodImplOptions.NoInlining)] get => Получить_победителей.Take(3).ToList(); }

        /// <summary>
        /// Получить победителя
        /// </summary>
        public LotParticipant Победитель { [MethodImpl(MethodImplOptions.NoInlining)] get => Получить_победителей.Cast<LotParticipant>().FirstOrDefault(); }

        /// <summary>
        /// Все заявки на участие
        /// </summary>
        public List<BaseObject> Все_заявки_на_участие { [MethodImpl(MethodImplOptions.NoInlining)] get => LotParticipants.Cast<BaseObject>().ToList(); }

        /// <summary>
        /// Полученные заявки на участие
        /// </summary>
        /// <remarks>Поданные и не отозванные заявки.</remarks>
        public List<BaseObject> Полученные_заявки_на_участие { [MethodImpl(MethodImplOptions.NoInlining)] get => LotParticipants.Where(lp => !lp.IsCancel && lp.Status != null && !В_статусе(lp, LotParticipantStatus.Формируется, LotParticipantStatus.Отозвана_участником)).Cast<BaseObject>().ToList(); }

        /// <summary>
        /// Допущенные заявки на участие
        /// </summary>
        /// <remarks>Первые части соответствуют; статусы рассмотрения вторых частей и контракта идут после допуска.</remarks>
        public List<BaseObject> Допущенные_заявки_на_участие { [MethodImpl(MethodImplOptions.NoInlining)] get => Заявки_в_статусах(LotParticipantStatus.Первая_часть_соответствует, LotParticipantStatus.Вторая_часть_соответствует, LotParticipantStatus.Вторая_часть_не_соответствует,
            LotParticipantStatus.Вторая_часть_не_рассмотрена, LotParticipantStatus.Контракт_не_заключен, LotParticipantStatus.Контракт_заключен, LotParticipantStatus.Контракт_расторгнут); }

        /// <summary>
        /// Ожидающие на рассмотрение заказчиком заявки
        /// </summary>
        public List<BaseObject> Ожидающие_на_рассмотрение_заказчиком_заявки { [MethodImpl(MethodImplOptions.NoInlining)] get => Заявки_в_статусах(LotParticipantStatus.Ожидает_рассмотрения, LotParticipantStatus.Утверждена_оператором); }

        /// <summary>
        /// Допущенные заявки на участие отсортированный по предложениям
        /// </summary>
        public List<BaseObject> Допущенные_заявки_на_участие_отсортированный_по_предложениям { [MethodImpl(MethodImplOptions.NoInlining)] get => По_предложениям(Допущенные_заявки_на_участие); }

        /// <summary>
        /// Не допущенные заявки на участие
        /// </summary>
		public List<BaseObject> Не_допущенные_заявки_на_участие { [MethodImpl(MethodImplOptions.NoInlining)] get => Заявки_в_статусах(LotParticipantStatus.Отклонена_оператором, LotParticipantStatus.Первая_часть_не_соответствует); }

        /// <summary>
        /// Получить список участников сделавших предложения
        /// </summary>
        public List<BaseObject> Получить_список_участников_сделавших_предложения { [MethodImpl(MethodImplOptions.NoInlining)] get => Допущенные_заявки_на_участие.Cast<LotParticipant>().Where(lp => lp.LastOfferDate != null).Cast<BaseObject>().ToList(); }

        /// <summary>
        /// Допущенные по второй части заявки
        /// </summary>
        public List<BaseObject> Допущенные_по_второй_части_заявки { [MethodImpl(MethodImplOptions.NoInlining)] get => Заявки_в_статусах(LotParticipantStatus.Вторая_часть_соответствует, LotParticipantStatus.Контракт_не_заключен, LotParticipantStatus.Контракт_заключен, LotParticipantStatus.Контракт_расторгнут); }

        /// <summary>
        /// Допущенные по второй части заявки отсортированный по предложениям
        /// </summary>
        public List<BaseObject> Допущенные_по_второй_части_заявки_отсортированный_по_предложениям { [MethodImpl(MethodImplOptions.NoInlining)] get => По_предложениям(Допущенные_по_второй_части_заявки); }

        /// <summary>
        /// Не допущенные по второй части заявки
        /// </summary>
        public List<BaseObject> Не_допущенные_по_второй_части_заявки { [MethodImpl(MethodImplOptions.NoInlining)] get => Заявки_в_статусах(LotParticipantStatus.Вторая_часть_не_соответствует); }

        /// <summary>
        /// Файлы для отображения в вебе [LotDoc]
        /// </summary>
        /// <remarks>Документация об аукционе, кроме скрытых файлов.</remarks>
        public List<BaseObject> Файлы_для_отображения_в_вебе_LotDoc { [MethodImpl(MethodImplOptions.NoInlining)] get => AuctionFiles.Cast<DocumentFile>().Where(f => !f.IsHidden).Cast<BaseObject>().ToList(); }

        /// <summary>
        /// Файлы для отображения в вебе
        /// </summary>
        /// <remarks>Документация, иные файлы и файлы отмены, кроме скрытых; история изменений не показывается.</remarks>
        public List<BaseObject> Файлы_для_отображения_в_вебе { [MethodImpl(MethodImplOptions.NoInlining)] get => AuctionFiles.Concat(OtherFiles).Concat(CancelFiles).Cast<DocumentFile>().Where(f => !f.IsHidden).Cast<BaseObject>().ToList(); }

        #region Поля таблицы Reduction не соотв. объекту

        /// <summary>
        /// Цена контракта
        /// </summary>
        /// <remarks>Предложение победителя; без предложений контракт заключается по начальной цене.</remarks>
        public decimal Цена_контракта { [MethodImpl(MethodImplOptions.NoInlining)] get => Победитель?.LastOfferDate != null ? Победитель.Index : Начальная_цена_торгов; }

        /// <summary>
        /// Валюта аукциона
        /// </summary>
        /// <remarks>Без заданной валюты - российский рубль.</remarks>
        public string Валюта_аукциона { [MethodImpl(MethodImplOptions.NoInlining)] get => (Currency ?? Currency.RussianRouble)?.Name; }
        #endregion

        /// <summary>
        /// Saving is delegated to RealReduction when it is another reduction, so a wrapper instance
        /// persists the underlying reduction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override BaseObject Save(bool checkExisting, bool onlySave)
        {
            // A standalone reduction (RealReduction unset or itself) saves itself.
            return RealReduction == null || RealReduction == this ? base.Save(checkExisting, onlySave) : RealReduction.Save(checkExisting, onlySave);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override SaveProcess GetSaveProcess(bool checkExisting, bool onlySave)
        {
            return RealReduction == null || RealReduction == this ? base.GetSaveProcess(checkExisting, onlySave) : RealReduction.GetSaveProcess(checkExisting, onlySave);
        }

        /// <summary>
        /// Обертка над стандартным сохранением объекта, используется для синхронизаируем
        /// изменений полей торгов
        /// </summary>
        /// <image url="~/Images/ORM/Reduction_SaveAndSync.jpg" scale="100"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Reduction SaveAndSynchProcedure(bool forceSynchronization = false)
        {
            // This lets a standalone object, with no RealReduction, save through itself.
            if (RealReduction == null)
                RealReduction = this;

            // A full save: existing rows are checked, and the save is not limited to saving only.
            return RealReduction.SaveAndSynchProcedure(true, false, forceSynchronization);
        }

        /// <summary>
        /// Обертка над стандартным сохранением объекта, используется для синхронизации изменений полей торгов
        /// </summary>
        /// <image url="~/Images/ORM/Reduction_SaveAndSync.jpg" scale="100"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Reduction SaveOnlyAndSynchProcedure()
        {
            if (RealReduction == null)
                RealReduction = this;

            // Existing rows are not checked, only saving is done, and synchronization is never
            // forced.
            return RealReduction.SaveAndSynchProcedure(false, true, false);
        }

        /// <summary>
        /// Returns RealReduction, not this. Callers that use the result rely on RealReduction
        /// having been set, as the two wrappers above do.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Reduction SaveAndSynchProcedure(bool checkExisting, bool onlySave, bool forceSynchronization = false)
        {
            base.Save(checkExisting, onlySave);

            return RealReduction;
        }

        /// <summary>
        /// Получить ссылку на внешнюю сущность torgi
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReductionIntegrationReferencing GetReductionIntegrationReferencing()
        {
            // Returns the first referencing for this ID, or null when there is none.
            return ReductionIntegrationReferencing.GetReductionIntegrationsReferencings(ID, true).FirstOrDefault()
                   as ReductionIntegrationReferencing;
        }

        /// <summary>
        /// Выполнить логику АМ в случае, если изменилась начальная цена.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DoTradeMaintenanceSumChangedLogic()
        {
            // Every published credit request for this procedure number is processed separately,
            // each with its own save and its own notification send.
            var creditRequests = GetPublishedCreditRequests(Number);

            foreach (var creditRequest in creditRequests)
            {
                DoTradeMaintenanceSumChangedLogicForCreditRequest(creditRequest.Id);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<CreditRequest> GetPublishedCreditRequests(string procedureNumber)
        {
            // With no procedure number there are no requests, so nothing is recalculated.
            if (procedureNumber == null)
            {
                return new List<CreditRequest>();
            }

            // The number is trimmed before the lookup, so surrounding spaces in Number do not
            // prevent a match.
            var descriptor = new BaseObjectContainer.ListDescriptor
            {
                WhereClause = new BaseObjectContainer.EntityParamDescriptor(CreditRequest.Sql.Fields.ProcedureNumber, procedureNumber.Trim())
            };

            // All requests for the number are loaded, and the Published filter is applied in
            // memory.
            return descriptor.FindList<CreditRequest>()
                .Where(creditRequest => creditRequest.Status == CreditRequestPublicationStatus.Published)
                .ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static CreditRequest GetCreditRequest(int creditRequestId)
        {
            var descriptor = new BaseObjectContainer.Descriptor
            {
                WhereClause = new BaseObjectContainer.EntityParamDescriptor(CreditRequest.Sql.Fields.Id, creditRequestId)
            };

            return descriptor.FindValue<CreditRequest>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<CreditOffer> GetCreditOffers(int creditRequestId)
        {
            // Offers come in ascending placement date, so updates and notifications follow the
            // order the offers were placed.
            var descriptor = new BaseObjectContainer.ListDescriptor
            {
                WhereClause = new BaseObjectContainer.EntityParamDescriptor(CreditOffer.Sql.Fields.CreditRequestId, creditRequestId),
                OrderByClause = new BaseObjectContainer.OrderByParamDescriptor(CreditOffer.Sql.Fields.PlacementDate, SortOrder.Ascending)
            };

            return descriptor.FindList<CreditOffer>();
        }

        /// <summary>
        /// Brings each lender's offer for one credit request in line with the participant's current
        /// security sum. Changed offers are saved in one batch, and their placers are notified by
        /// email.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DoTradeMaintenanceSumChangedLogicForCreditRequest(int creditRequestId)
        {
            var creditRequest = GetCreditRequest(creditRequestId);
            var creditOffers = GetCreditOffers(creditRequestId);
            var lotParticipants = ZENTANOFabric.GetPopulatedLotParticipants(BestPriceValue, AuctionDirection, Direction, StepBestPriceValue, StepType,
                false, ID);

            var updatedCreditOffers = new List<CreditOffer>();

            var notifications = new Notifications();

            // Read once before the loop, so every notification in this run carries the same
            // context.
            var contextIdentity = OrderManager.GetCurrentContextIdentity();

            foreach (var creditOffer in creditOffers)
            {
                // An offer whose participant is not among the populated participants is left
                // unchanged and gets no notification.
                var lotParticipant = lotParticipants.Find(обьект => обьект.ID == creditOffer.OfferingLotParticipantId);

                if (lotParticipant == null)
                    continue;

                var maintenanceSum = lotParticipant.WhatMaintenanceSum();

                // An equal sum means no save and no notification, so repeated runs notify only
                // about real changes.
                if (creditOffer.RefundSum == maintenanceSum)
                {
                    continue;
                }

                creditOffer.RefundSum = maintenanceSum;
                updatedCreditOffers.Add(creditOffer);

                // A missing user or customer type ID is sent as 0.
                notifications.Add(new NotificationAboutChangeAmOffer(creditOffer.CreditRequestId, creditOffer.Id, Number)
                {
                    NotificationDisplayType = NotificationDisplayType.Email,
                    UserId = new ApiIdentity(creditOffer.PlacementUserId, creditOffer.PlacementUserTypeId ?? 0),
                    CustomerId = new ApiIdentity(creditOffer.PlacementCustomerId, creditOffer.PlacementCustomerTypeId ?? 0),
                    ContextIdentification = contextIdentity,
                    TradeBeginDate = TradeBeginDate_Local
                });
            }

            var itemsToSave = new List<NonPersistent>();

            // The credit request itself goes into the batch only when a session ID is present.
            // Changed offers are always saved.
            var sessionId = SessionControl.GetInstance().SessionId;

            if (!string.IsNullOrEmpty(sessionId))
            {
                itemsToSave.Add(creditRequest);
            }

            // With no session and no changed offers, the batch is empty.
            itemsToSave.AddRange(updatedCreditOffers);

            // Пакетное сохранение, дабы не смущать завязанную на транзакции логику журналирования и схд создания новой записи.
            BaseObjectContainer.SaveList(itemsToSave);

            // The request's own notifications are added after the save and even when no offer
            // changed.
            notifications.AddRange(creditRequest.NotificationFixingMaintenanceChanges());

            // Nothing is sent when there is not a single notification.
            if (notifications.Count > 0)
            {
                NotificationManager.GetNotificationManagerInstanceWithCurrentLogin()
                    .AddNotification(GlobalNotificationParameters.NOTIFICATIONS_MQ_EXCHANGE_NAME, notifications);
            }
        }

        /// <summary>
        /// Получить список заказчиков для отправления на согласование (нужно для уведомлений)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<BaseObject> GetReductionCustomersForSendingNotifications()
        {
            return BaseObjectContainer.FindList<Customer>(
                    list: new BaseObjectContainer.ListDescriptor
                    {
                        JoinClause = ReductionCustomer.Sql.Joins.JoinOnCustomerId,
                        WhereClause = new BaseObjectContainer.EntityParamDescriptor(ReductionCustomer.Sql.Fields.ReductionId, ID)
                    },
                    returnAttributes: new PathsCollection
                    {
                        RestApiPaths.Customer.MainNamePath,
                        RestApiPaths.Customer.ICPathFullPath,
                        RestApiPaths.ReductionCustomer.DelegatedCustomerMainNamePath,
                        RestApiPaths.Customer.OmsEmailPath,
                        RestApiPaths.ReductionCustomer.NotificationSettingsPath,
                        RestApiPaths.NotificationSettingId,
                        RestApiPaths.NotificationSettings.SettingDataPath
                    })
                .Cast<BaseObject>()
                .ToList();
        }

        /// <summary>
        /// Проверка параметров редукциона на предмет перерасчётов цен в договоре
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanRecomputeContractPrices()
        {
            // Decides from this reduction's contracts alone. With no contracts the result is
            // false.
            var allContracts = BaseObjectContainer.FindList<Контракт>(
                new BaseObjectContainer.ListDescriptor
                {
                    WhereClause = new BaseObjectContainer.EntityParamDescriptor(Order.Common.Контракт.SQLFields.Reduction_ID, ID)
                });

            // т.к. нет удобного способа проверить только часть условия из обещанного 
            // в соответствии с ТЗ, то безоговорчно разрешаем пересчёт для любого редукциона,
            // имеющего хотя бы один конрактр с типом "Договор" (т.к. AmendContract запрещён в любом случае)
            var onlyBaseContractsExist = allContracts.Any(c => c.Type == ContractType.Contract);

            // если существуют доп.соглашения, то выявляем возможно ли их изменение:
            var amendContractsMutable = allContracts.Any(c => c.Type == ContractType.AmendContract &&
                      c.Status == ContractProcedureStatus.Undefined && (c.WinnerAccepted == null || c.WinnerAccepted == false));

            // For example, a single amendment with status Undefined and WinnerAccepted null gives
            // true. The same amendment with WinnerAccepted true, and no base contract, gives
            // false.
            return onlyBaseContractsExist || amendContractsMutable;
        }

        /// <summary>
        /// Пересчитать кол-во участников в первом протоколе.
        /// </summary>
        /// <remarks>Используется при формировании протокола для закрытия сессии.</remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshFirstProtocolParticipantCount()
        {
            // Takes the first protocol whose exact type is ReductionProtocol, so derived protocol
            // types are skipped. Without one, nothing changes.
            var firstProtocol = ProtocolLine_DB.Where(v => v.Version == ReductionProtocol.FIRST_PROTOCOL_VERSION).FirstOrDefault(v => v.GetType() == typeof(ReductionProtocol));

            if (firstProtocol == null)
                return;

            // With preferences every application is counted; otherwise only participants who made
            // an offer. The protocol is changed here but not saved.
            firstProtocol.ParticipantSendingBidsCount = Учитывать_преференции
                ? Все_заявки_на_участие.Count
                : Получить_список_участников_сделавших_предложения.Count;
        }

        /// <summary>
        /// По 44ФЗ. Получить заказчика как организатора торгов.
        /// </summary>
        /// <remarks>Взаимодействует со свойствами "Размещающий заказчик" и "Является ли размещающий заказчик уполномоченным органом".</remarks>
        /// <remarks>Уполномоченный орган организует торги сам; иначе организатор - заказчик, от имени которого размещена процедура.</remarks>
        public Customer RealOrganizer { [MethodImpl(MethodImplOptions.NoInlining)] get => Customer != null && ForCustomer != null && !Customer.Роль_Уполномоченный_орган(Customer) ? ForCustomer : Customer; }

        /// <summary>
        /// Существует ли протокол подведения итогов заключения контракта
        /// </summary>
        public bool SingleRequestProtocolExists { [MethodImpl(MethodImplOptions.NoInlining)] get => HasSingleRequestProtocol(); }

        /// <summary>
        /// Последний созданный протокол
        /// </summary>
        public ReductionProtocol LastProtocol { [MethodImpl(MethodImplOptions.NoInlining)] get => ProtocolLine_DB.Where(p => !p.IsDelayedPublicationCopy).OrderBy(p => p.ObjectID).LastOrDefault(); }

        /// <summary>
        /// Печатная форма последнего протокола
        /// </summary>
        public DocumentFile LastProtocolPrintForm { [MethodImpl(MethodImplOptions.NoInlining)] get => LastProtocol?.PrintFormFile; }


        /// <summary>
        /// ФЗ-44 Закупка признана неосуществленной?
        /// </summary>
        /// <remarks>Процедура завершена без заключения контрактов.</remarks>
        public bool IsFrustratedReductionByFL44 { [MethodImpl(MethodImplOptions.NoInlining)] get => В_состоянии(ReductionState.Завершена_без_заключения_контрактов); }

        /// <summary>
        /// ФЗ-44. Получить окончательный результат проверки закупки комиссией оос.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OosComplaintCheckResult GetLastCheckResultOos(PathsCollection returnAttributes = null)
        {
            return ComplaintCheckResult.GetLastCheckResultOosByReductionId(ID, returnAttributes) as OosComplaintCheckResult;
        }

        /// <summary>
        /// ФЗ-44. Получить последнюю жалобу закупки
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Complaint GetLastComplaint(PathsCollection returnAttributes = null)
        {
            return Complaint.GetLastComplaint(this, returnAttributes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanDenyAgreementBySupervisoryAuthority()
        {
            return Complaint.CanDenyAgreementBySupervisoryAuthority(this);
        }

        /// <summary>
        /// Получить заказчика для текущего активного заказчика в редукционе из реестра заказчиков
        /// </summary>
        /// <remarks>В первую очередь нужен для детей РПО</remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReductionCustomer GetReductionCustomerForCurrentCustomer()
        {
            return ReductionCustomer.GetReductionCustomerForCurrentCustomer(this);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAgreementWithSupervisoryAuthorityRequired(Customer customer)
        {
            return CalculateSupervisoryAuthorityApprovalRequired(Направление_торгов);
        }

        /// <summary>
        /// Builds one untyped table for reports. Columns created without a type hold strings, so
        /// each value is converted on Add. Rows are positional: every Rows.Add must pass sixteen
        /// values in the column order below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetCustomerRequisitesForReport()
        {
            var customersRequisites = new DataTable();

            customersRequisites.Columns.Add(new DataColumn(CustomerSortingField.Number.ToString()));
            customersRequisites.Columns.Add(new DataColumn(CustomerSortingField.MainName.ToString()));
            customersRequisites.Columns.Add(new DataColumn(CustomerSortingField.INN.ToString()));
            customersRequisites.Columns.Add(new DataColumn(CustomerSortingField.KPP.ToString()));
            customersRequisites.Columns.Add(new DataColumn(CustomerSortingField.BCCode.ToString()));
            customersRequisites.Columns.Add(new DataColumn(CustomerSortingField.RCCode.ToString()));
            customersRequisites.Columns.Add(new DataColumn(CustomerSortingField.USCode.ToString()));
            customersRequisites.Columns.Add(new DataColumn(CustomerSortingField.OKPO.ToString()));
            customersRequisites.Columns.Add(new DataColumn(CustomerSortingField.OKATO.ToString()));

            customersRequisites.Columns.Add(new DataColumn(LotParticipantSortingField.BoardDate.ToString()));

            customersRequisites.Columns.Add(new DataColumn("PostalCode"));
            customersRequisites.Columns.Add(new DataColumn("Street"));
            customersRequisites.Columns.Add(new DataColumn("House"));
            customersRequisites.Columns.Add(new DataColumn("City"));
            customersRequisites.Columns.Add(new DataColumn("RegionCode"));
            customersRequisites.Columns.Add(new DataColumn("Email"));

            // The top authorized customer is read without a null check, so GetTopAuthCustomer must
            // return a customer.
            var topCustomer = Customer.GetTopAuthCustomer(ID);

            // The first row is the top customer. INN, KPP and the BC code stay empty, the Roo and
            // Fil keys go into RCCode and USCode, and the municipality code goes into the OKATO
            // column. The current time fills BoardDate.
            customersRequisites.Rows.Add(
                topCustomer.Number,
                topCustomer.MainName,
                null,
                null,
                null,
                topCustomer.ICPathFull.RooKey,
                topCustomer.ICPathFull.FilKey,
                null,
                topCustomer.MunicipalityCode,
                DateTime.Now,
                topCustomer.MainPostalCode,
                null,
                null,
                topCustomer.MainCity,
                topCustomer.MainRegionCode,
                topCustomer.Email);

            // ReSharper disable once CollectionNeverUpdated.Local
            var customersConditions = new Dictionary<CustomerSortingField, SortOrder>();

            // No sort conditions are passed, since the dictionary stays empty.
            var customers = ZENTANOFabric.GetReductionCustomers(ID, customersConditions);

            // Participants are selected from the same customers listed below. Their rows come
            // after all customer rows.
            var sortedLotParticipants = GetSortedLotParticipants(customers, Показывать_участников_предложивших_цену_выше_НМЦК);

            foreach (var customer in customers)
            {
                // One row per customer. BoardDate is left empty.
                customersRequisites.Rows.Add(
                    customer.Number,
                    customer.MainName,
                    customer.INN,
                    customer.KPP,
                    customer.ICPathFull.BCKey,
                    customer.ICPathFull.RooKey,
                    customer.ICPathFull.FilKey,
                    customer.OKPO,
                    customer.OKATO,
                    null,
                    customer.MainPostalCode,
                    customer.MainStreet,
                    customer.MainHouse,
                    customer.MainCity,
                    customer.MainRegionCode,
                    customer.Email);
            }

            foreach (var lotParticipant in sortedLotParticipants)
            {
                // One row per participant. RTSValueHasBeenDeprived fills the RCCode column and the
                // territory code fills OKATO.
                customersRequisites.Rows.Add(
                    null,
                    null,
                    null,
                    lotParticipant.ParticipantKPP,
                    null,
                    lotParticipant.RTSValueHasBeenDeprived,
                    null,
                    null,
                    lotParticipant.TerritoryCode,
                    lotParticipant.SpecifiedBoardDate,
                    lotParticipant.PostIndex,
                    lotParticipant.Street,
                    lotParticipant.House,
                    lotParticipant.City,
                    lotParticipant.RegionCode,
                    null);
            }

            return customersRequisites;
        }

        /// <summary>
        /// Поиск протокола для замещения (переподачи)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReductionProtocol GetProtocolForReplacement(ComplaintExecution complaintExecution)
        {
            return ReductionProtocol.GetProtocolForSubstitution(this, complaintExecution);
        }

        /// <summary>
        /// Все ли контракты в аукционе заключены и опубликованы
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AreAllContractsConcluded()
        {
            // Participants that have a published contract, found through the join on
            // Participant_ID, are compared against all contracts of the reduction.
            var lotParticipants = BaseObjectContainer.FindList<LotParticipant>(new BaseObjectContainer.ListDescriptor
            {
                WhereClause = new BaseObjectContainer.EntityParamDescriptor(LotParticipant.SQLTableName, LotParticipant.SQLFields.ReductionId, ID),
                JoinClause = @" INNER JOIN Контракт ON Контракт.Participant_ID = LotParticipant.ID ",
                ConditionClause = $"Контракт.Статус = {StatusPublished}"
            });

            var сontracts = BaseObjectContainer.FindList<Контракт>(new BaseObjectContainer.ListDescriptor
            {
                WhereClause = new BaseObjectContainer.EntityParamDescriptor("Контракт", Order.Common.Контракт.SQLFields.Reduction_ID, ID)
            });

            // Only the counts are compared. Three contracts and three participants with published
            // contracts give true, and no contracts with no such participants also gives true.
            return lotParticipants.Count == сontracts.Count;
        }

        /// <summary>
        /// Поля аукциона для проверки актуальности информации АМ
        /// </summary>
        public static PathsCollection PathsForReblockingMaintenanceCheck { [MethodImpl(MethodImplOptions.NoInlining)] get => new PathsCollection

        {
            $"Reduction.{SQLFields.CloseTime}",
            $"Reduction.{SQLFields.SEtpLotId}",
            $"Reduction.{SQLFields.SEtpType}",
            $"Reduction.{SQLFields.Direction}",
            $"Reduction.{SQLFields.DocumentPackageId}",
            $"Reduction.{SQLFields.Origin}",
            $"Reduction.{SQLFields.IsFrustratedReductionByFl44}",
            $"Reduction.{SQLFields.PlacingNoticeNo}",

            $"complaint_execution.{ComplaintExecution.SQL.Fields.CloseTime}",
            $"complaint_execution.{ComplaintExecution.SQL.Fields.DateTimePlaced}",
            $"complaint_execution.{ComplaintExecution.SQL.Fields.DecisionDate}",
            $"complaint_execution.{ComplaintExecution.SQL.Fields.MinBeginDate}",

	        $"FirstProtocol.{ReductionProtocol.SQLFields2.IsDelayed}",
            $"SecondProtocol.{ReductionProtocol.SQLFields2.IsDelayed}",
            $"FirstProtocol.{SQLFields.IsOneRequestDelayedPublication}",
            $"Complaint.{Complaint.SQLFields.ResultDate}",

            $"Complaint.{Complaint.SQLFields.ReductionId}",
            $"Complaint.{Complaint.SQLFields.ExecutionId}",
            $"Complaint.{Complaint.SQLFields.IsTerminationDispute}",

            $"ComplaintExecution.{SQLFields.ReductionId}",
            $"ComplaintExecution.{SQLFields.DenyAcceptedType}",

            $"OOSComplaint_CheckResult.{SQLFields.ReductionId}",
            $"Execution_CheckResult.{SQLFields.ExecutionId}",

            $"FirstProtocol.{ReductionProtocol.SQLFields2.Id}",
            $"SecondProtocol.{ReductionProtocol.SQLFields2.Id}",

             $"OOSComplaint_CheckResult.{ComplaintCheckResult.SQLFields.Type}",

            $"Reduction.{SQLFields.Close_Time_230FZ}",
           
            $"Reduction.{SQLFields.DocumentPackageId}",
	        "DocumentPackage.Id",
            "DocumentPackage.Type",
            $"DocumentPackage.{DocumentPackage.SQLFields.ReductionId}",
            $"DocumentPackage.{DocumentPackage.SQLFields.PurchaseNoticeNumber}"
        }; }

       

        /// <summary>
        /// The date is adjusted only for a completed reduction recognised as frustrated under
        /// 44-FZ. In every other case minBeginDate is returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime? CheckComplaintExecutionMinDateForProtocolAction(DateTime? minBeginDate)
        {
            return Status == ReductionStatus.S_COMPLETE && IsFrustratedReductionByFL44
                ? ComplaintExecution.GetMinDateTimeForProtocol(ID, minBeginDate)
                : minBeginDate;
        }

        /// <summary>
        /// Carries blocking state over from prevReduction. A participant here is matched to a
        /// previous one only when all three of ParticipantKPP, ParticipantDistribPlace and
        /// ParticipantINN are equal. The reblocking deadline is copied first. Parent links are
        /// rebuilt next, then unblock state is copied, and complaints are moved last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveBlockingFrom(Reduction prevReduction)
        {
            MaintenanceReblockingDeadline = prevReduction.MaintenanceReblockingDeadline;

            var prevDocLotParticipants = prevReduction.LotParticipants;
            var prevDocLotParticipantsTechnicalUnblocked = prevDocLotParticipants.Where(x => x.TechnicalUnblocked == true).ToList();
            // This query is deferred and runs again in the foreach below. It filters on
            // TechnicalUnblocked of the previous participants, which the loop never changes, so
            // both runs select the same participants.
            var lotParticipants = LotParticipants.Where(lp => prevDocLotParticipantsTechnicalUnblocked.Any(y => y.ParticipantKPP == lp.ParticipantKPP &&
                                                                                                  y.ParticipantDistribPlace == lp.ParticipantDistribPlace &&
                                                                                                  y.ParticipantINN == lp.ParticipantINN));

            // Parent links are rebuilt only for participants whose match was technically
            // unblocked. Each parent list still receives every previous participant with the same
            // three keys, not only the unblocked ones.
            var lotParticipantsList = lotParticipants.ToList();
            //очищаем список родительских заявок текущей процедуры
            lotParticipantsList.ForEach(lp => lp.ParentLotParticipants.Clear());
            //добавляем в список родительских заявок информацию из прошлого торга
            lotParticipantsList.ForEach(lp => lp.ParentLotParticipants
                    .AddRange(prevDocLotParticipants.Where(prevLp => prevLp.ParticipantKPP == lp.ParticipantKPP &&
                                                                     prevLp.ParticipantDistribPlace == lp.ParticipantDistribPlace &&
                                                                     prevLp.ParticipantINN == lp.ParticipantINN)));

            

            foreach (var lotParticipant in lotParticipants)
            {
                var parentLotParticipant = prevDocLotParticipantsTechnicalUnblocked.FirstOrDefault(lp => lp.ParticipantKPP == lotParticipant.ParticipantKPP &&
                                                                                                         lp.ParticipantDistribPlace ==
                                                                                                         lotParticipant.ParticipantDistribPlace &&
                                                                                                         lp.ParticipantINN == lotParticipant.ParticipantINN);

                if (parentLotParticipant == null)
                    continue;

                var permanentUnblockEvent = parentLotParticipant.GetPermanentUnblockEvent() as LotParticipantUnblockEvent;

                // The unblock date is the creation time of the parent's permanent unblock event.
                // When the parent has no such event, its UnTechnicalUnblockDate is used instead.
                lotParticipant.UpdateUnblockDate(permanentUnblockEvent?.Created ?? parentLotParticipant.UnTechnicalUnblockDate);

                lotParticipant.TechnicalUnblocked = true;

                // Unblocked is copied only when the parent is blocked. Otherwise the current
                // participant keeps its own value.
                if (parentLotParticipant.IsBlocked)
                    lotParticipant.Unblocked = parentLotParticipant.Unblocked;

                if (permanentUnblockEvent != null)
                {
                    // Each complaint behind the permanent event gets a new unblock event for this
                    // participant and lists this participant. Every complaint is saved at once
                    // inside the loop, not in one batch.
                    foreach (var complaint in permanentUnblockEvent.Complaints)
                    {
                        lotParticipant.AddUnblockEvent(LotParticipantUnblockEvent.Create(lotParticipant, lotParticipant.UninitiatedForFOUser, false, complaint));
                        complaint.AddLotParticipant(lotParticipant);
                        complaint.SaveAndSynchProcedure();
                    }
                }
            }

            // Complaints and their executions are moved only after all participants have their
            // unblock state.
            MoveComplaintsFrom(prevReduction);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveComplaintsFrom(Reduction prevReduction)
        {
            ReductionManager.AdjustComplaintsExecutionsFromPreviousReduction(this, prevReduction);
        }

        /// <summary>
        /// The file is removed from the print forms and saved at once through the synchronizing
        /// save.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HideHistoryFile(DocumentFile documentFile)
        {
            PrintForm_DB.Remove(documentFile);
            this.SaveAndSynchProcedure();
        }

        /// <summary>
        /// Recalculates whether trading may start, for types 2 and 21 in an ReductionEtpP package
        /// only. With no parent, another type or no parent Tid, it returns and leaves both flags
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshEnableToTradeStartFlag(bool forceResetEndTimeFixedFlag = false)
        {
            if (Parent == null)
            {
                return;
            }

            if ((Type != 2 && Type != 21) || Parent.Type != DocumentPackageType.ReductionEtpP)
            {
                return;
            }

            var pTid = GetParentReductionTid(Parent.ParentId);

            if (pTid == null)
            {
                return;
            }

            // IsEndTimeFixed is cleared when trading may start or when the caller forces it.
            // Otherwise IsEndTimeFixed keeps its value.
            EnableToTradeStart = IsTimingOverlapped(pTid.Value);

            if (EnableToTradeStart || forceResetEndTimeFixedFlag)
            {
                IsEndTimeFixed = false;
            }
        }

        #region 1. Проверка дат ЗД

        /// <summary>
        /// Проверить дату окончания приема заявок
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Проверить_дату_окончания_приема_заявок(out string err)
        {
            // Прием заявок оканчивается после публикации (до нее - после текущего момента).
            var start = Вопрос_Это_размещенный_лот() ? PublicationDate : DateTime.Now;
            err = Окончание_подачи_заявок == null ? "Не указана дата окончания приема заявок"
                : Окончание_подачи_заявок <= start ? "Дата окончания приема заявок должна быть позже даты публикации"
                : null;
            return err == null;
        }

        /// <summary>
        /// Проверить дату окончании рассмотрения заявок
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Проверить_дату_окончания_рассмотрения_заявок(out string err)
        {
            var end = Крайний_срок_публикации_первого_протокола;
            err = end == default(DateTime) ? "Не указана дата окончания рассмотрения заявок"
                : Окончание_подачи_заявок != null && end <= Окончание_подачи_заявок ? "Дата окончания рассмотрения заявок должна быть позже окончания приема заявок"
                : null;
            return err == null;
        }

        /// <summary>
        /// Проверить "Дата проведения торгов"
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Проверить_дату_проведения_аукциона(out string err)
        {
            var considerationEnd = Крайний_срок_публикации_первого_протокола;
            err = TradeBeginDate == default(DateTimeOffset) ? "Не указана дата проведения торгов"
                : considerationEnd != default(DateTime) && TradeBeginDate.DateTime <= considerationEnd ? "Дата проведения торгов должна быть позже окончания рассмотрения заявок"
                : null;
            return err == null;
        }
        #endregion

        #region 7. Установка блокировки торгов и контракта
        /// <summary>
        /// Вопрос: Аукцион заблокирован внутренней логикой системы?
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Аукцион_заблокирован()
        {
            return IsBlocked || В_состоянии(ReductionState.Blocked);
        }

        /// <summary>
        /// Вопрос: Заключения контракта заблокировано внутренней логикой системы?
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Заключение_Контракта_заблокировано()
        {
            return IsContractBlocked;
        }

        /// <summary>
        /// Вопрос: Есть ли блокировка?
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Наличие_Блокировки()
        {
            return Вопрос_Аукцион_заблокирован() || Вопрос_Заключение_Контракта_заблокировано();
        }


        /// <summary>
        /// Вопрос: Все ли заказчики утвердили аукцион
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Все_ли_заказчики_утвердили_аукцион()
        {
            var customers = Заказчики_процедуры();
            return customers.Count > 0 && customers.All(rc => Same(rc.State, CommonState.Утвержден));
        }

        /// <summary>
        /// Вопрос: Есть ли отклонения от заказчиков
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Есть_ли_отклонения_от_заказчиков()
        {
            return Заказчики_процедуры().Any(rc => Same(rc.State, CommonState.Отклонен));
        }

        /// <summary>
        /// Вопрос: Есть ли в списке заказчик на утверждение
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Есть_ли_в_списке_заказчик_на_утверждение(Customer customer)
        {
            return Same(Запись_заказчика(customer)?.State, CommonState.На_рассмотрении);
        }

        /// <summary>
        /// Вопрос: Это дочерний заказчик группового аукциона?
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Это_дочерний_заказчик_группового_аукциона(Customer customer)
        {
            // Заказчик группового аукциона из списка заказчиков процедуры, не ее организатор.
            return IsGroupReduction && Запись_заказчика(customer) != null && !Same(customer, Customer);
        }
        #endregion 7. Установка блокировки торгов и контракта

        /// <summary>
        /// Вопрос: Можно ли отменить редукцион?
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Можно_ли_отменить_редукцион()
        {
            return Вопрос_Можно_ли_отменить_аукцион(out _);
        }

        /// <summary>
        /// Вопрос: По этой процедуре можно заблокировать аукцион?
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Можно_ли_заблокировать_аукцион()
        {
            // Блокируется размещенная, не заблокированная и не завершенная процедура.
            return Вопрос_Это_размещенный_лот() && !Вопрос_Аукцион_заблокирован()
                   && !В_состоянии(ReductionState.Отменен, ReductionState.Контракты_заключены, ReductionState.Завершена_без_заключения_контрактов);
        }

        /// <summary>
        /// Вопрос: Можно ли смотреть заявки?
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Вопрос_Можно_ли_смотреть_заявки(Customer customer, out string reason, bool ignoreLotParticipantCheck = false)
        {
            // Заявки видят организатор и заказчики процедуры после окончания подачи заявок.
            reason = !Это_заказчик_процедуры(customer) ? "Заказчик не участвует в процедуре"
                : State == null || В_состоянии(ReductionState.Подача_заявок) ? "Заявки доступны после окончания подачи заявок"
                : !ignoreLotParticipantCheck && Получить_число_поданных_заявок == 0 ? "Заявок не подано"
                : null;
            return reason == null;
        }

        /// <summary>Moscow time, which the stored dates keep, is UTC+3.</summary>
        private static readonly TimeSpan MoscowUtcOffset = TimeSpan.FromHours(3);

        /// <summary>Окончание подачи заявок</summary>
        private DateTime? Окончание_подачи_заявок => CollectionEnd ?? RequestEndDate;

        private bool Подача_заявок_окончена() => Окончание_подачи_заявок != null && Окончание_подачи_заявок <= DateTime.Now;

        /// <summary>Процедура в одном из состояний (по идентификатору).</summary>
        private bool В_состоянии(params ReductionState[] states) => State != null && states.Any(s => s != null && s.ID == State.ID);

        private static bool В_статусе(LotParticipant lotParticipant, params LotParticipantStatus[] statuses) =>
            lotParticipant.Status != null && statuses.Any(s => s != null && s.ID == lotParticipant.Status.ID);

        /// <summary>Одна и та же хранимая запись (обе пусты - тоже).</summary>
        private static bool Same(BaseObject a, BaseObject b) => a == null ? b == null : b != null && a.GetType() == b.GetType() && a.ObjectID == b.ObjectID;

        /// <summary>Полученные заявки в одном из статусов.</summary>
        private List<BaseObject> Заявки_в_статусах(params LotParticipantStatus[] statuses) =>
            Полученные_заявки_на_участие.Cast<LotParticipant>().Where(lp => В_статусе(lp, statuses)).Cast<BaseObject>().ToList();

        /// <summary>
        /// Заявки в порядке ценовых предложений: сначала сделавшие предложение, от лучшего (на понижение - меньшего),
        /// при равных - поданное раньше; затем остальные в порядке подачи.
        /// </summary>
        private List<BaseObject> По_предложениям(IEnumerable<BaseObject> lotParticipants) =>
            lotParticipants.Cast<LotParticipant>()
                .OrderBy(lp => lp.LastOfferDate == null)
                .ThenBy(lp => lp.LastOfferDate == null ? 0 : DownturnTrading ? lp.Index : -lp.Index)
                .ThenBy(lp => lp.LastOfferDate)
                .ThenBy(lp => lp.ObjectID)
                .Cast<BaseObject>().ToList();

        /// <summary>Записи заказчиков процедуры.</summary>
        private List<ReductionCustomer> Заказчики_процедуры() => SearchByAttributes<ReductionCustomer>(new System.Collections.Hashtable { { "Reduction", this } }).ToList();

        /// <summary>Организатор или заказчик из списка заказчиков процедуры.</summary>
        internal bool Это_заказчик_процедуры(Customer customer) => customer != null && (Same(customer, Customer) || Запись_заказчика(customer) != null);

        private ReductionCustomer Запись_заказчика(Customer customer) =>
            customer == null ? null : Заказчики_процедуры().FirstOrDefault(rc => Same(rc.Customer, customer));

        /// <summary>Протоколы процедуры данного типа (без копий для отложенной публикации), в порядке создания.</summary>
        private IEnumerable<ReductionProtocol> Протоколы(ProtocolType type) =>
            ProtocolLine_DB.Where(p => type != null && p.ProtocolType != null && p.ProtocolType.ID == type.ID && !p.IsDelayedPublicationCopy).OrderBy(p => p.ObjectID);

        /// <summary>
        /// Протокол подается, если он создан и не опубликован, процедура не заблокирована и находится в состоянии,
        /// в котором составляется протокол.
        /// </summary>
        private bool Можно_подать_протокол(ReductionProtocol protocol, ReductionState state, string stateError, out string err)
        {
            err = protocol == null ? "Протокол не создан"
                : protocol.PublicationDate != null ? "Протокол уже опубликован"
                : Вопрос_Аукцион_заблокирован() ? "Процедура заблокирована"
                : !В_состоянии(state) ? stateError
                : null;
            return err == null;
        }
    }
}
