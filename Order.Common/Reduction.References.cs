using System;
using System.Linq;
using System.Xml.Serialization;
using ORM.Engine;
using RestApiService.Client;
using RTS.Web.Utils;
using SecurityService.Client;

namespace Order.Common
{
	/// <summary>
	/// Marked [Serializable], so fields such as _inviteHasSent are included by binary
	/// serialization.
	/// </summary>
	//[Serializable] declared in Reduction.cs
    public partial class Reduction : BaseObject
    {
        /// <summary>
        /// Protocol document and its trade number are separate properties, so setting one does not
        /// set the other.
        /// </summary>
        public DocumentFile ProtocolResult { get { return GetObjectRef<DocumentFile>(); } set { SetObjectRef(value); } }

        public string ProtocolTradeNumber { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// The winner participant and the winning bid are separate references, so neither is set
        /// from the other.
        /// </summary>
        public Participant WinnerParticipant { get { return GetObjectRef<Participant>(); } set { SetObjectRef(value); } }

        public LotParticipant WinnerBestOffer { get { return GetObjectRef<LotParticipant>(); } set { SetObjectRef(value); } }

        public ChildList Offers { get { return GetChildList<ReductionOffer>(); } }

        public ChildList ReductionResponsiblePersons { get { return GetChildList<ReductionResponsiblePerson>(); } }

        public ChildList Nomenclature { get { return GetChildList<ReductionNomenclature>(); } }

        /// <summary>
        /// Best non-cancelled bid, ordered by Index descending, then matched by reference back into
        /// the unordered child list. Returns null when there are no bids or every bid is cancelled;
        /// an application that made no offer holds no bid.
        /// </summary>
        public LotParticipant BestOffer { get { return GetChildList<LotParticipant>().Cast<LotParticipant>().FirstOrDefault(c => c == GetOrderedChildList<LotParticipant>(b => b.Index, false).FirstOrDefault(o => !o.IsCancel && o.LastOfferDate != null)); } }

        /// <summary>
        /// Unlike BestOffer, this orders by Index ascending, so the two properties can return
        /// different bids from the same list.
        /// </summary>
        public LotParticipant BestOfferForAll { get { return GetOrderedChildList<LotParticipant>(b => b.Index, true).FirstOrDefault(c => !c.IsCancel); } }

        /// <summary>
        /// Bids with no LastOfferDate are skipped, so this is null until at least one bid records a
        /// date. Ties on the date keep the order of the child list.
        /// </summary>
        public LotParticipant LastOffer { get { return GetChildList<LotParticipant>().Cast<LotParticipant>().OrderByDescending(c => c.LastOfferDate).FirstOrDefault(c => c.LastOfferDate != null); } }

        public ChildList Notifications { get { return GetChildList<ReductionNotification>(); } }

        public ChildList ReductionCancelContracts { get { return GetChildList<ReductionCancelContract>(); } }

        /// <summary>
        /// Коллекция, сигнализирующая участникам о расторжении контра с ними
        /// </summary>
        public ChildList ReductionParticipantCancelContracts { get { return GetChildList<ReductionParticipantCancelContract>(); } }

        /// <summary>
        /// Заказчик договора
        /// </summary>
        public CustomerAgent CustomerAgent { get { return GetObjectRef<CustomerAgent>(); } set { SetObjectRef(value); } }

        /// <summary>
        /// Ответственное лицо
        /// </summary>
        public CustomerDigitCertificate ResponsiblePerson { get { return GetObjectRef<CustomerDigitCertificate>(); } set { SetObjectRef(value); } }

        /// <summary>
        /// Состояние
        /// </summary>
        public ReductionState State { get { return GetPropertyValue<ReductionState>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// Признак отправки приглашений
        /// </summary>
        public bool InviteHasSent { get { return _inviteHasSent; } set { _inviteHasSent = value; } }


        /// <summary>
        /// Static but not readonly, so an assignment anywhere changes the value for every
        /// Reduction.
        /// </summary>
        private static decimal FifteenMillion = 15000000m;

        /// <summary>
        /// Midnight on 1 January 2015, with DateTimeKind.Unspecified.
        /// </summary>
        private static readonly DateTime StartDateOf2015Yaer = new DateTime(2015, 1, 1, 0, 0, 0);

        /// <summary>
        /// Коллекция претензий
        /// </summary>
        public ChildList Complaints { get { return GetChildList<ReductionComplaint>(); } }

        /// <summary>
        /// Нужно ли пересчитывать цену уже в рамках заключенного контракта
        /// </summary>
        public bool? ContractPriceRecomputed { get { return GetPropertyValue<bool?>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// Находиться ли данная процедура в контуре по 42 приказу.
        /// Если true - то процедура находиться в контуре.
        /// Если false - нет
        /// Если null - то значения нет. В данном случае, заказчик может пересоздать контур и синхранизировать процедуру еще раз.
        /// </summary>
        public SynkOOCReductionVersion42 SynkOOCReductionVersion42 { get { return GetObjectRef<SynkOOCReductionVersion42>(); } set { SetObjectRef(value); } }


        /// <summary>
        /// Есть ли согласующее должностное лицо
        /// </summary>
        public bool? HasAgreeingSupervisoryAuthority { get { return GetPropertyValue<bool?>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// Максимальный срок для подписания договора, до установки, которого договор либо подписывается заказчиком/поставщиком
        /// </summary>
        public DateTime? SignContractDeadline { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// A plain field, not a stored property value like the other members, so InviteHasSent is
        /// not read or written through GetPropertyValue and SetPropertyValue.
        /// </summary>
        private bool _inviteHasSent;
    }
}
