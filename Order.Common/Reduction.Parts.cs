using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Источник процедуры
    /// </summary>
    public enum ReductionOrigin
    {
        Undefined = 0,
        /// <summary>Процедура пришла из ФХ (обмен по ФЗ)</summary>
        FH = 1
    }

    /// <summary>
    /// Состояние проведения торгов
    /// </summary>
    public enum TenderState
    {
        s_none = 0,
        /// <summary>Торги идут</summary>
        s_begin,
        /// <summary>Торги приостановлены</summary>
        s_suspend,
        /// <summary>Торги поставлены на паузу</summary>
        s_bladder
    }

    /// <summary>
    /// Атрибуты процедуры, которыми пользуются её методы: состояние торгов, связь с реальной
    /// процедурой, пакет документов, сроки блокировки.
    /// </summary>
    public partial class Reduction
    {
        /// <summary>
        /// Признак последней версии при поиске по номеру и версии
        /// </summary>
        public const int LAST_VERSION = -1;

        /// <summary>
        /// Статус опубликованного (заключенного) контракта
        /// </summary>
        private const int StatusPublished = 10;

        /// <summary>
        /// Имена колонок таблицы процедур и связанных с ней таблиц
        /// </summary>
        public static class SQLFields
        {
            public const string CloseTime = "CloseTime";
            public const string SEtpLotId = "SEtpLotId";
            public const string SEtpType = "SEtpType";
            public const string Direction = "Direction";
            public const string DocumentPackageId = "DocumentPackage_ID";
            public const string Origin = "Origin";
            public const string IsFrustratedReductionByFl44 = "IsFrustratedReductionByFl44";
            public const string PlacingNoticeNo = "PlacingNoticeNo";
            public const string IsOneRequestDelayedPublication = "IsOneRequestDelayedPublication";
            public const string ReductionId = "Reduction_ID";
            public const string DenyAcceptedType = "DenyAcceptedType";
            public const string ExecutionId = "Execution_ID";
            public const string Close_Time_230FZ = "Close_Time_230FZ";
        }

        /// <summary>
        /// Процедура, которой делегируется сохранение, если это другая процедура. Автономный объект ссылается сам на себя.
        /// </summary>
        public Reduction RealReduction { get; set; }

        /// <summary>
        /// Источник процедуры
        /// </summary>
        public ReductionOrigin Origin { get { return GetPropertyValue<ReductionOrigin>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// Процедура получена по обмену с ФЗ
        /// </summary>
        public bool IsReductionFromFLexchange { get { return GetPropertyValue<bool>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// Идентификатор процедуры на торговой площадке
        /// </summary>
        public int? Tid { get { return GetPropertyValue<int?>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// Тип процедуры
        /// </summary>
        public int Type { get { return GetPropertyValue<int>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// Заказчик процедуры
        /// </summary>
        public int Customer_ID { get { return GetPropertyValue<int>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// Начало торгов
        /// </summary>
        public DateTimeOffset TradeBeginDate { get { return GetPropertyValue<DateTimeOffset>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// Время паузы торгов
        /// </summary>
        public DateTime StopDate { get { return GetPropertyValue<DateTime>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// Крайний срок повторной блокировки по обеспечению
        /// </summary>
        public DateTime? MaintenanceReblockingDeadline { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// Разрешён ли старт торгов
        /// </summary>
        public bool EnableToTradeStart { get { return GetPropertyValue<bool>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// Время окончания торгов зафиксировано
        /// </summary>
        public bool IsEndTimeFixed { get { return GetPropertyValue<bool>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// Пакет документов, в который входит процедура
        /// </summary>
        public DocumentPackage Parent { get { return GetObjectRef<DocumentPackage>(); } set { SetObjectRef(value); } }

        /// <summary>
        /// Состояние проведения торгов
        /// </summary>
        public TenderState TenderState { get { return GetPropertyValue<TenderState>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// История состояний торгов: каждая смена состояния добавляет запись
        /// </summary>
        public List<TenderStateRecord> TenderStateHistory
        {
            get
            {
                var history = GetPropertyValue<List<TenderStateRecord>>();
                if (history == null)
                {
                    history = new List<TenderStateRecord>();
                    SetPropertyValue(history);
                }
                return history;
            }
        }

        /// <summary>
        /// Показывать участников, предложивших цену выше НМЦК
        /// </summary>
        public bool Показывать_участников_предложивших_цену_выше_НМЦК { get { return GetPropertyValue<bool>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// Протоколы процедуры
        /// </summary>
        public IEnumerable<ReductionProtocol> ProtocolLine_DB { get { return GetChildList<ReductionProtocol>("Reduction.ProtocolLine_DB").Cast<ReductionProtocol>(); } }

        /// <summary>
        /// Печатные формы процедуры
        /// </summary>
        public ChildList PrintForm_DB { get { return GetChildList<DocumentFile>("PrintForm_DB"); } }

        /// <summary>
        /// Данные процедуры совпадают с сохранёнными: объект сохранён в хранилище.
        /// </summary>
        public bool GetSaveFlag()
        {
            return !IsNew;
        }

        /// <summary>
        /// Сменить состояние торгов; addHistory оставляет запись в истории состояний.
        /// </summary>
        public void SetTenderState(TenderState state, bool addHistory)
        {
            TenderState = state;
            if (addHistory)
            {
                TenderStateHistory.Add(new TenderStateRecord(state, Customer_ID, null, DateTimeOffset.Now));
            }
        }

        /// <summary>
        /// Сменить состояние торгов, добавив запись в историю состояний (время прежней паузы сохраняется).
        /// </summary>
        public void SetTenderState(TenderState state, int customerId, string comment, DateTimeOffset date)
        {
            TenderState = state;
            TenderStateHistory.Add(new TenderStateRecord(state, customerId, comment, date));
        }

        /// <summary>
        /// Tid процедуры пакета документов с данным идентификатором, null если её нет или Tid не задан.
        /// </summary>
        public static int? GetParentReductionTid(int parentId)
        {
            return SearchByAttributes<Reduction>(new Hashtable { { "Parent.ID", parentId } })
                .Where(r => r.Tid != null)
                .Select(r => r.Tid)
                .FirstOrDefault();
        }

        /// <summary>
        /// Пересекаются ли сроки торгов этой процедуры со сроками процедуры с данным Tid:
        /// торги здесь начинаются не позже торгов там.
        /// </summary>
        public bool IsTimingOverlapped(int tid)
        {
            var other = SearchByAttributes<Reduction>(new Hashtable { { "Tid", tid } }).FirstOrDefault(r => r != this);
            if (other == null)
            {
                return false;
            }
            return TradeBeginDate <= other.TradeBeginDate;
        }

        /// <summary>
        /// Требуется ли согласование с контролирующим органом для направления торгов
        /// (направления, названные в конфигурации процедуры как требующие согласования).
        /// </summary>
        public bool CalculateSupervisoryAuthorityApprovalRequired(string direction)
        {
            return HasAgreeingSupervisoryAuthority == true && !string.IsNullOrEmpty(direction);
        }
    }

    /// <summary>
    /// Запись истории состояний торгов
    /// </summary>
    [Serializable]
    public class TenderStateRecord
    {
        public TenderStateRecord(TenderState state, int customerId, string comment, DateTimeOffset date)
        {
            State = state;
            CustomerId = customerId;
            Comment = comment;
            Date = date;
        }

        public TenderState State { get; }
        public int CustomerId { get; }
        public string Comment { get; }
        public DateTimeOffset Date { get; }
    }
}

namespace Order.Common
{
    public partial class Reduction
    {
        /// <summary>Лучшая цена торгов</summary>
        public decimal BestPriceValue { get { return GetPropertyValue<decimal>(); } set { SetPropertyValue(value); } }

        /// <summary>Направление аукциона (на понижение или повышение)</summary>
        public int AuctionDirection { get { return GetPropertyValue<int>(); } set { SetPropertyValue(value); } }

        /// <summary>Код направления торгов</summary>
        public int Direction { get { return GetPropertyValue<int>(); } set { SetPropertyValue(value); } }

        /// <summary>Шаг от лучшей цены</summary>
        public decimal StepBestPriceValue { get { return GetPropertyValue<decimal>(); } set { SetPropertyValue(value); } }

        /// <summary>Вид шага торгов</summary>
        public int StepType { get { return GetPropertyValue<int>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// Заявки процедуры для отчёта по заказчикам: неотозванные, упорядоченные по ценовому
        /// предложению; предложения выше НМЦК (сумма максимальных цен заказчиков) - только если
        /// showAboveStartPrice.
        /// </summary>
        public List<LotParticipant> GetSortedLotParticipants(IEnumerable<Customer> customers, bool showAboveStartPrice)
        {
            var startPrice = SearchByAttributes<ReductionCustomer>(new Hashtable { { "Reduction", this } })
                .Where(rc => customers.Contains(rc.Customer))
                .Sum(rc => rc.MaxPrice);

            return SearchByAttributes<LotParticipant>(new Hashtable { { "Reduction", this }, { "IsCancel", false } })
                .Where(lp => showAboveStartPrice || lp.Index <= startPrice)
                .OrderBy(lp => lp.Index)
                .ThenBy(lp => lp.ObjectID)
                .ToList();
        }
    }
}

namespace Order.Common
{
    public partial class Reduction
    {
        /// <summary>Путь к идентификатору процедуры</summary>
        public static PropertyPath AtReductionID { get { return new PropertyPath("ID"); } }

        /// <summary>Путь к наименованию (предмету) процедуры</summary>
        public static PropertyPath AtReductionName { get { return new PropertyPath("Subject"); } }

        /// <summary>Идентификатор процедуры (то же, что ID)</summary>
        public int Id { get { return ID; } }

        /// <summary>Наименование процедуры</summary>
        public string Name { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }

        /// <summary>Предмет договора</summary>
        public string ContractSubject { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }

        /// <summary>Заказчик (организатор) процедуры</summary>
        public Customer Customer { get { return GetObjectRef<Customer>(); } set { SetObjectRef(value); } }

        /// <summary>Площадка процедуры</summary>
        public Etp Etp { get { return GetObjectRef<Etp>(); } set { SetObjectRef(value); } }

        /// <summary>Валюта процедуры</summary>
        public Currency Currency { get { return GetObjectRef<Currency>(); } set { SetObjectRef(value); } }

        /// <summary>Начальная цена</summary>
        public decimal? StartPrice { get { return GetPropertyValue<decimal?>(); } set { SetPropertyValue(value); } }

        /// <summary>Сумма разблокировки обеспечения</summary>
        public decimal? UnblockSum { get { return GetPropertyValue<decimal?>(); } set { SetPropertyValue(value); } }

        /// <summary>Тестовая процедура</summary>
        public bool IsTest { get { return GetPropertyValue<bool>(); } set { SetPropertyValue(value); } }

        /// <summary>Есть участники</summary>
        public bool? HasMembers { get { return GetPropertyValue<bool?>(); } set { SetPropertyValue(value); } }

        /// <summary>Торги не состоялись с самого начала</summary>
        public bool TradeFailFromStart { get { return GetPropertyValue<bool>(); } set { SetPropertyValue(value); } }

        /// <summary>Требуется ли ввод первого протокола (null - не определено)</summary>
        public bool? MustEnterFirstProtocol { get { return GetPropertyValue<bool?>(); } set { SetPropertyValue(value); } }

        /// <summary>Код региона по КЛАДР</summary>
        public string KladrCodeRegionRF { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }

        /// <summary>Коды головных организаций через точку с запятой</summary>
        public string HeadOrgCode { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }

        /// <summary>Дополнительные поля процедуры</summary>
        public string AdditionalFields { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }

        /// <summary>Идентификаторы участников первой части (через запятую): текущие и зафиксированные</summary>
        public string CurrentPartFirstParticipantsIDs { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string FirstPartParticipantsIDs { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }

        /// <summary>Текущий шаг процедуры</summary>
        public int? CurrentStepIDExtFieldParsed { get { return GetPropertyValue<int?>(); } set { SetPropertyValue(value); } }

        /// <summary>Код вида отмены процедуры</summary>
        public int? cancelTypeExtFieldParsed { get { return GetPropertyValue<int?>(); } set { SetPropertyValue(value); } }

        /// <summary>Дата изменения процедуры</summary>
        public DateTime ChangeDate { get { return GetPropertyValue<DateTime>(); } set { SetPropertyValue(value); } }

        /// <summary>Окончание приёма заявок</summary>
        public DateTime? CollectionEnd { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }
        public DateTime? RequestEndDate { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }

        /// <summary>Дата окончания процедуры</summary>
        public DateTime? EndDate { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }

        /// <summary>Дата отзыва</summary>
        public DateTime? DateRecall { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }

        /// <summary>Дата продления публикации</summary>
        public DateTime? DateProlongationOfPublication { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }

        /// <summary>Сроки протоколов</summary>
        public DateTime? ProtocolExpirationDate { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }
        public DateTime? FirstProtocolExpirationDateMSK { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }
        public DateTime? SecondProtocolExpirationDateMSK { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }

        /// <summary>Даты публикации протоколов</summary>
        public DateTime? QueryProtocolPublishDate { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }
        public DateTime? TradeProtocolPublishDate { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }
        public DateTime? ResultProtocolPublishDate { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }
        public DateTime? SingleProtocolPublishDate { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }

        /// <summary>Текущий этап процедуры</summary>
        public ReductionStage GetCurrentReductionStage()
        {
            return Stage;
        }

        /// <summary>
        /// Последняя дата публикации заявок (анкет) участников процедуры; null если опубликованных нет.
        /// </summary>
        public DateTime? MaxAnketi()
        {
            return SearchByAttributes<LotParticipant>(new Hashtable { { "Reduction", this } })
                .Where(lp => lp.Published != null)
                .Select(lp => lp.Published)
                .Max();
        }

        /// <summary>
        /// Добавить дочерний объект процедуры; он сохраняется вместе с процедурой.
        /// </summary>
        public void AddToChilds(BaseObject child)
        {
            GetChildList("Childs").Add(child);
        }
    }
}

namespace Order.Common
{
    public partial class Reduction
    {
        /// <summary>Действия по жалобам на процедуру (действия жалоб, поданных на эту процедуру)</summary>
        public ChildList ComplaintActions { get { return new ChildList(this, typeof(ComplaintAction), "Complaint.Reduction"); } }

        /// <summary>Порядок проведения процедуры организатором</summary>
        public OrganizerOrder OrganizerOrder { get { return GetPropertyValue<OrganizerOrder>(); } set { SetPropertyValue(value); } }

        /// <summary>Страна поставки</summary>
        public Country Country { get { return GetObjectRef<Country>(); } set { SetObjectRef(value); } }

        /// <summary>Заявка участника, к которому относится действие по процедуре</summary>
        public LotParticipant ParticipantHim { get { return GetObjectRef<LotParticipant>(); } set { SetObjectRef(value); } }
    }
}

namespace Order.Common
{
    public partial class Reduction
    {
        /// <summary>
        /// Обновить вычисляемые данные процедуры: идентификаторы текущих (неотозванных) заявок
        /// первой части, через запятую, в порядке идентификаторов.
        /// </summary>
        public void LoadCustomData()
        {
            CurrentPartFirstParticipantsIDs = string.Join(", ", SearchByAttributes<LotParticipant>(new Hashtable { { "Reduction", this }, { "IsCancel", false } })
                .Select(lp => lp.ObjectID));
        }

        /// <summary>
        /// Последняя дата разъяснения (ответа на запрос разъяснений) по процедуре; null если ответов нет.
        /// </summary>
        public static DateTime? GetLastClarificationDate(Reduction reduction)
        {
            return SearchByAttributes<RequestForClarificationDoc>(new Hashtable { { "Reduction", reduction } })
                .Where(d => d.AnswerDate != default(DateTime))
                .Select(d => (DateTime?)d.AnswerDate)
                .Max();
        }
    }
}

namespace Order.Common
{
    public partial class Reduction
    {
        /// <summary>Номенклатура оборудования процедуры (записи, ссылающиеся на процедуру через Reduction)</summary>
        public IEnumerable<ReductionNomEquipment> ReductionNomEquipments
        {
            get { return ChildrenByReduction<ReductionNomEquipment>(); }
        }

        /// <summary>Записи ZZZious процедуры (ссылающиеся на процедуру через Reduction)</summary>
        public List<ZZZious> ZZZious
        {
            get { return ChildrenByReduction<ZZZious>(); }
        }

        private List<T> ChildrenByReduction<T>()
        {
            return new ChildList(this, typeof(T), "Reduction")
                .Cast<T>()
                .ToList();
        }
    }
}

namespace Order.Common
{
    public partial class Reduction
    {
        /// <summary>
        /// Новая (несохранённая) запись истории регистратора по процедуре на текущий момент;
        /// eventType - вид события (значение RegistratorEventTypes или его код).
        /// </summary>
        public RegistratorHistory CreateRegistratorHistory<TEvent>(TEvent eventType)
        {
            return RegistratorHistory.Create((RegistratorEventTypes)System.Convert.ToInt32(eventType), DateTime.Now, this);
        }
    }
}
