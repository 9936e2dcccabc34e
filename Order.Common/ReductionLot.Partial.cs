using System;
using System.Data.SqlClient;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Лот на ЭТП (Этп_Лот)
    /// </summary>
    [Serializable]
    public class ReductionLot : BaseObject
    {
        /// <summary>
        /// Obsolete members keep their stored names so existing records still load, and each
        /// message names the ReductionCustomer member to use instead.
        /// </summary>
        [Obsolete("Требование обеспечения контракта устанавливается в ReductionCustomer.GuaranteeRequired")]
        public bool ContractMaintenanceRequired
        {
            get
            {
                return GetBoolProperty("ContractMaintenanceRequired");
            }
            set
            {
                SetProperty("ContractMaintenanceRequired", value);
            }
        }

        [Obsolete("Сумма обеспечения контракта устанавливается в ReductionCustomer.GuaranteeSum")]
        public decimal ContractMaintenanceSum
        {
            get
            {
                return GetDecimalProperty("ContractMaintenanceSum");
            }
            set
            {
                SetProperty("ContractMaintenanceSum", value);
            }
        }

        [Obsolete("Размер обеспечения контракта в процентах устанавливается в ReductionCustomer.GuaranteeSumPercent")]
        public decimal ContractMaintenanceSumPercent
        {
            get
            {
                return GetDecimalProperty("ContractMaintenanceSumPercent");
            }
            set
            {
                SetProperty("ContractMaintenanceSumPercent", value);
            }
        }

        [Obsolete("Доп. информация об обеспечении контракта устанавливается в ReductionCustomer.GuaranteeProcedure")]
        public string ContractMaintenanceInfo
        {
            get
            {
                return GetStringProperty("ContractMaintenanceInfo");
            }
            set
            {
                SetProperty("ContractMaintenanceInfo", value);
            }
        }

        [Obsolete("Расчетный счет для перечисления обеспечения контракта устанавливается в ReductionCustomer.GuaranteeSettlementAccount")]
        public string ContractMaintenanceSettlementAccount
        {
            get
            {
                return GetStringProperty("ContractMaintenanceSettlementAccount");
            }
            set
            {
                SetProperty("ContractMaintenanceSettlementAccount", value);
            }
        }

        [Obsolete("БИК для перечисления обеспечения контракта устанавливается в ReductionCustomer.GuaranteeBIK")]
        public string ContractMaintenanceBIK
        {
            get
            {
                return GetStringProperty("ContractMaintenanceBIK");
            }
            set
            {
                SetProperty("ContractMaintenanceBIK", value);
            }
        }

        [Obsolete("Размер обеспечения устанавливается в ReductionCustomer.TradeGuaranteeSum, а общее значение получается через свойство Reduction.Размер_обеспечения_заявки_на_участие_в_рублях.")]
        public decimal TradeMaintenanceSum
        {
            get
            {
                return GetDecimalProperty("TradeMaintenanceSum");
            }
            set
            {
                SetProperty("TradeMaintenanceSum", value);
            }
        }

        [Obsolete]
        public decimal TradeMaintenanceSumPercent
        {
            get
            {
                return GetDecimalProperty("TradeMaintenanceSumPercent");
            }
            set
            {
                SetProperty("TradeMaintenanceSumPercent", value);
            }
        }

        [Obsolete("Информация об обеспечения заявки устанавливается в ReductionCustomer.TradeGuaranteeProcedure")]
        public string TradeMaintenanceProcedure
        {
            get
            {
                return GetStringProperty("TradeMaintenanceProcedure");
            }
            set
            {
                SetProperty("TradeMaintenanceProcedure", value);
            }
        }

        [Obsolete("Номер расчетного счёта устанавливается в ReductionCustomer.TradeGuaranteeSettlementAccount")]
        public string TradeMaintenanceSettlementAccount
        {
            get
            {
                return GetStringProperty("TradeMaintenanceSettlementAccount");
            }
            set
            {
                SetProperty("TradeMaintenanceSettlementAccount", value);
            }
        }

        [Obsolete("Номер лицевого счёта устанавливается в ReductionCustomer.TradeGuaranteePersonalAccount")]
        public string TradeMaintenancePersonalAccount
        {
            get
            {
                return GetStringProperty("TradeMaintenancePersonalAccount");
            }
            set
            {
                SetProperty("TradeMaintenancePersonalAccount", value);
            }
        }

        [Obsolete("БИК устанавливается в ReductionCustomer.TradeGuaranteeBIK")]
        public string TradeMaintenanceBIK
        {
            get
            {
                return GetStringProperty("TradeMaintenanceBIK");
            }
            set
            {
                SetProperty("TradeMaintenanceBIK", value);
            }
        }

        /// <summary>
        /// Дата начала рассмотрения
        /// </summary>
        /// <remarks>!!Устанавливается в BuyOrder.BeginDateRassm </remarks>
        public DateTime ConsiderationStartDate
        {
            // Getter only: the value is read from storage and cannot be assigned through this
            // object.
            get
            {
                return GetDateTimeProperty("ConsiderationStartDate");
            }
        }

        /// <summary>
        /// Hides the inherited static member with new and returns the base collection unchanged, so
        /// the lot adds no base attributes of its own.
        /// </summary>
        static public new PathsCollection AllBaseAttributes
        {
            get
            {
                return BaseObject.AllBaseAttributes;
            }
        }

        /// <summary>
        /// Порядковый номер
        /// </summary>
        public int ID
        {
            get
            {
                return GetIntProperty("PROP_ID");
            }
            set
            {
                SetProperty("PROP_ID", value);
            }
        }

        /// <summary>
        /// Наименование лота
        /// </summary>
        /// <remarks>Пишется покупателем при создании. При формировании заявки на размещение
        /// тендера наполняется автоматически, но может быть отредактирована</remarks>
        public string Subject
        {
            get
            {
                return GetStringProperty("Subject");
            }
            set
            {
                SetProperty("Subject", value);
            }
        }

        /// <summary>
        /// Начальная цена, за единицу
        /// </summary>
        public decimal StartPrice
        {
            get
            {
                return GetDecimalProperty("StartPrice");
            }
            set
            {
                SetProperty("StartPrice", value);
            }
        }

        /// <summary>
        /// Валюта
        /// </summary>        
        public Order.Common.Currency Currency
        {
            get
            {
                // Same lookup as the other references: the mapped value under FullLoad, otherwise
                // a fetch by the stored key.
                if (FullLoad)
                    return (Order.Common.Currency)GetManyToOneValue("Currency", typeof(OwningEngine));
                int OwnerID = GetIntProperty("Currency");
                return OwningEngine.GetObject<Order.Common.Currency>(OwnerID);
            }
            set
            {
                SetManyToOneValue("Currency", value);
            }
        }

        /// <summary>
        /// Количество
        /// </summary>
        /// <remarks>
        /// Количество две единицы
        /// по 200 штук каждая
        /// </remarks>
        public string Quantity
        {
            // Quantity is free text, not a number, so it can describe units and pack sizes
            // together; nothing here parses it or checks it against ImpossibleDetermineQuantity.
            get
            {
                return GetStringProperty("Quantity");
            }
            set
            {
                SetProperty("Quantity", value);
            }
        }

        /// <summary>
        /// Невозможно определить количество
        /// не устанавливается галка
        /// </summary>
        public bool ImpossibleDetermineQuantity
        {
            get
            {
                return GetBoolProperty("ImpossibleDetermineQuantity");
            }
            set
            {
                SetProperty("ImpossibleDetermineQuantity", value);
            }
        }

        /// <summary>
        /// Начальная цена, за единицу, для цены в запасных частях, руб
        /// </summary>
        /// <remarks>
        /// (Расчетное на основе StartPrice
        /// Этот атрибут в нашей системе пока не заполняется, позже будем заполнять из
        /// базы стоимости запчастей (реально не пригодится))
        /// </remarks>
        public decimal? SparePartsStartUnitPrice
        {
            get
            {
                // Nullable on purpose: null means no spare-parts price was given, which an
                // ordinary decimal would turn into zero.
                return GetDecimalNullableProperty("SparePartsStartUnitPrice");
            }
            set
            {
                SetProperty("SparePartsStartUnitPrice", value);
            }
        }

        /// <summary>
        /// Планируемая дата публикации на сроне ЭТП
        /// </summary>
        public DateTime PlanedPublicationDate
        {
            get
            {
                return GetDateTimeProperty("PlanedPublicationDate");
            }
            set
            {
                SetProperty("PlanedPublicationDate", value);
            }
        }

        /// <summary>
        /// Дата окончания подачи заявок
        /// </summary>
        /// <remarks>!!устанавливается в BuyOrder.SubmitApplDateEnd</remarks>
        public DateTime SubmissionEndDate
        {
            get
            {
                return GetDateTimeProperty("SubmissionEndDate");
            }
            set
            {
                SetProperty("SubmissionEndDate", value);
            }
        }

        /// <summary>
        /// Крайний срок внесения изменений в обеспечение
        /// </summary>
        /// <remarks>Не используется
        ///          видимо, используется в MaintenanceReplacement</remarks>
        public DateTime? MaintenanceReblockingDeadline
        {
            get
            {
                // Nullable, unlike the required dates around it, so a lot can be saved with no
                // deadline.
                return GetDateTimeNullableProperty("MaintenanceReblockingDeadline");
            }
            set
            {
                SetProperty("MaintenanceReblockingDeadline", value);
            }
        }

        /// <summary>
        /// Дата окончания рассмотрения
        /// </summary>
        /// <remarks>Устанавливается в BuyOrder.EndDateRassm</remarks>
        public DateTime ConsiderationEndDate
        {
            get
            {
                return GetDateTimeProperty("ConsiderationEndDate");
            }
            set
            {
                SetProperty("ConsiderationEndDate", value);
            }
        }

        /// <summary>
        /// Дата начала проведения торгов
        /// </summary>
        /// <remarks>Устанавливается в BuyOrder.DateBeginAct</remarks>
        public DateTime TradeBeginDate
        {
            get
            {
                return GetDateTimeProperty("TradeBeginDate");
            }
            set
            {
                SetProperty("TradeBeginDate", value);
            }
        }

        /// <summary>
        /// Снижение при торгах
        /// </summary>
        /// <remarks>
        /// Устанавливается в BuyOrder.Disagio
        /// Значение 1 - относительное, галка установлена
        /// </remarks>
        public bool DownturnTrading
        {
            get
            {
                // Stored as a plain bool; the remark calls true the relative kind of reduction.
                return GetBoolProperty("DownturnTrading");
            }
            set
            {
                SetProperty("DownturnTrading", value);
            }
        }

        /// <summary>
        /// Разрешить повышение Дата начала
        /// </summary>
        /// <remarks>
        /// Устанавливается в BuyOrder.IncreaseBeginCont.
        /// Значение 1  - да, галка установлена
        /// </remarks>
        public bool EnableToTradeStart
        {
            get
            {
                return GetBoolProperty("EnableToTradeStart");
            }
            set
            {
                SetProperty("EnableToTradeStart", value);
            }
        }

        /// <summary>
        /// Время последнего предложения
        /// </summary>
        /// <remarks>Устанавливается в BuyOrder.TimeEnd</remarks>
        public DateTime LastOfferTime
        {
            get
            {
                return GetDateTimeProperty("LastOfferTime");
            }
            set
            {
                SetProperty("LastOfferTime", value);
            }
        }

        /// <summary>
        /// Окончание торгов
        /// </summary>
        /// <remarks>Устанавливается в BuyOrder.EndAct</remarks>
        public DateTime EndTime
        {
            get
            {
                return GetDateTimeProperty("EndTime");
            }
            set
            {
                SetProperty("EndTime", value);
            }
        }

        /// <summary>
        /// Фиксировать Дата окончания
        /// </summary>
        /// <remarks>
        /// Устанавливается в BuyOrder.EndAct_Excact.
        /// 1 - Дата окончания устанавливается принудительно
        /// </remarks>
        public bool EndTimeFixed
        {
            get
            {
                // True means EndTime is used as a forced end, not one derived while trading runs.
                return GetBoolProperty("EndTimeFixed");
            }
            set
            {
                SetProperty("EndTimeFixed", value);
            }
        }

        /// <summary>
        /// Время объявления о приостановке торгов
        /// </summary>
        /// <remarks>Используется в OrderControl.PauseUp</remarks>
        public DateTime PausedTime
        {
            get
            {
                // Only meaningful alongside Paused; nothing here clears it when trading resumes.
                return GetDateTimeProperty("PausedTime");
            }
            set
            {
                SetProperty("PausedTime", value);
            }
        }

        /// <summary>
        /// Признак приостановки торгов
        /// </summary>
        /// <remarks>
        /// Используется в Trades.Controller.
        /// 1 - объявлено о приостановке
        /// </remarks>
        public bool Paused
        {
            get
            {
                // Nothing here ties this flag to PausedTime, PausedTradeResumeDate or
                // TradeTimeCounter; whoever sets it keeps them in step.
                return GetBoolProperty("Paused");
            }
            set
            {
                SetProperty("Paused", value);
            }
        }

        /// <summary>
        /// Последнее время старта торгов
        /// </summary>
        public DateTime LastStartTime
        {
            get
            {
                return GetDateTimeProperty("LastStartTime");
            }
            set
            {
                SetProperty("LastStartTime", value);
            }
        }

        /// <summary>
        /// Счётчик переключений времени
        /// </summary>
        /// <remarks>
        /// Устанавливается при переходе из одного состояния
        /// торгов в другое. Для каждого из статусов присвоено своё значение.
        /// 1 – Стартовала;
        /// 2 – Завершена;
        /// 3 – Приостановлена;
        /// 4 – Возобновлена (частный случай состояния 1);
        /// 5 - Требуется создание документа "протокол о несостоявшихся торгах";
        /// 6 – Информирование участников о признании несостоявшимися;
        /// 7 - Требуется создание документа "протокол о результатах торгов";
        /// 9 - Требуется создание контракта видимо, используется OrderControl.Work
        /// </remarks>
        public int? TradeTimeCounter
        {
            get
            {
                // Null means no transition has been recorded yet. Values follow the list above,
                // and 8 is not assigned in it.
                return GetIntNullableProperty("TradeTimeCounter");
            }
            set
            {
                SetProperty("TradeTimeCounter", value);
            }
        }

        /// <summary>
        /// Дата возобновления торгов при приостановке
        /// </summary>
        /// <remarks>
        /// Используется в Trades.Controller.
        /// Содержит дату возобновления торгов
        /// при объявлении приостановки торгов
        /// </remarks>
        public DateTime? PausedTradeResumeDate
        {
            get
            {
                // Holds a value only after a pause is announced; null outside a pause.
                return GetDateTimeNullableProperty("PausedTradeResumeDate");
            }
            set
            {
                SetProperty("PausedTradeResumeDate", value);
            }
        }

        /// <summary>
        /// Дата начала возможности размещения протокола об итогах
        /// </summary>
        /// <remarks>Прим.: Заполняется после  проведения торгов</remarks>
        public DateTime? ResultsProtocolPublicationAllowedStartDate
        {
            get
            {
                // Left null until trading has been held.
                return GetDateTimeNullableProperty("ResultsProtocolPublicationAllowedStartDate");
            }
            set
            {
                SetProperty("ResultsProtocolPublicationAllowedStartDate", value);
            }
        }

        /// <summary>
        /// Дата начала подачи предложений участниками
        /// </summary>
        /// <remarks>Может быть заполена как
        /// Дата начала проведения торгов +
        ///          Дата начала рассмотрения</remarks>
        public DateTime? SubmissionStartDate
        {
            get
            {
                // Nullable, so a lot can exist before this date is worked out from the trading and
                // review dates.
                return GetDateTimeNullableProperty("SubmissionStartDate");
            }
            set
            {
                SetProperty("SubmissionStartDate", value);
            }
        }

        /// <summary>
        /// Доп. место подачи заявок 
        /// </summary>
        /// <remarks>Устанавливается в BuyOrder.DopPlaceAppl</remarks>
        public string SubmissionPlace
        {
            get
            {
                return GetStringProperty("SubmissionPlace");
            }
            set
            {
                SetProperty("SubmissionPlace", value);
            }
        }

        /// <summary>
        /// Доп. способ подачи заявок
        /// </summary>
        /// <remarks>Устанавливается в BuyOrder.DopOrderAppl</remarks>
        public string SubmissionOrder
        {
            get
            {
                return GetStringProperty("SubmissionOrder");
            }
            set
            {
                SetProperty("SubmissionOrder", value);
            }
        }

        /// <summary>
        /// Дополнительные сведения о начале торгов
        /// </summary>
        /// <remarks>Устанавливается в BuyOrder.AddInfoBeginAct</remarks>
        public string TradeBeginAddInfo
        {
            get
            {
                return GetStringProperty("TradeBeginAddInfo");
            }
            set
            {
                SetProperty("TradeBeginAddInfo", value);
            }
        }

        /// <summary>
        /// Источник финансирования
        /// </summary>
        /// <remarks>Устанавливается в BuyOrder.FinancingSource</remarks>
        public string FinanceSource
        {
            get
            {
                return GetStringProperty("FinanceSource");
            }
            set
            {
                SetProperty("FinanceSource", value);
            }
        }

        /// <summary>
        /// Ограничения
        /// </summary>
        /// <remarks>Устанавливается вручную при установки флажка Ограничивается доступ к торгам</remarks>
        public string RestrictInfo
        {
            get
            {
                return GetStringProperty("RestrictInfo");
            }
            set
            {
                SetProperty("RestrictInfo", value);
            }
        }

        /// <summary>
        /// Иностранным юридическим лицам
        /// </summary>
        /// <remarks>Устанавливается в BuyOrder.RestrictForeign</remarks>
        public string RestrictForeignsInfo
        {
            get
            {
                return GetStringProperty("RestrictForeignsInfo");
            }
            set
            {
                SetProperty("RestrictForeignsInfo", value);
            }
        }

        /// <summary>
        /// Доп. информация
        /// </summary>
        /// <remarks>Отображается как "Дополнительная информация" в НЕ торговом интерфейсе
        /// и просто "Информация" в интерфейсе для самой торговой процедуры</remarks>
        public string AddInfo
        {
            get
            {
                return GetStringProperty("AddInfo");
            }
            set
            {
                SetProperty("AddInfo", value);
            }
        }

        /// <summary>
        /// Коллекция Объекты
        /// </summary>
        public ChildList Objects
        {
            get
            {
                return GetChildList("Objects");
            }
        }

        /// <summary>
        /// Коллекция Требования к участнику
        /// </summary>
        public ChildList Requirements
        {
            get
            {
                return GetChildList("Requirements");
            }
        }

        /// <summary>
        /// Ссылка на общественное обсуждение лота
        /// </summary>        
        public Order.Common.ReductionLotPublicDiscussion ReductionLotPublicDiscussion
        {
            get
            {
                // Same lookup as Reduction and Currency: the mapped value under FullLoad,
                // otherwise a fetch from OwningEngine by the stored key.
                if (FullLoad)
                    return (Order.Common.ReductionLotPublicDiscussion)GetManyToOneValue("ReductionLotPublicDiscussion", typeof(OwningEngine));
                int OwnerID = GetIntProperty("ReductionLotPublicDiscussion");
                return OwningEngine.GetObject<Order.Common.ReductionLotPublicDiscussion>(OwnerID);
            }
            set
            {
                SetManyToOneValue("ReductionLotPublicDiscussion", value);
            }
        }

        public string PriceFormula
        {
            get
            {
                return GetStringProperty("PriceFormula");
            }
            set
            {
                SetProperty("PriceFormula", value);
            }
        }

        /// <summary>
        /// Стандартное наименование ПКЗ
        /// </summary>
        public string StandardContractNumber
        {
            get
            {
                return GetStringProperty("StandardContractNumber");
            }
            set
            {
                SetProperty("StandardContractNumber", value);
            }
        }
    }
}
