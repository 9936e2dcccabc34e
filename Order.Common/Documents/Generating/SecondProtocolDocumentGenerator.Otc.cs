using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    public abstract partial class ProtocolDocumentGenerator
    {
        protected partial class CommissionResultInfo
        {
            /// <summary>Personal data of the participant (a person) from the trading results; null without them.</summary>
            public OtcParticipant_LotPersonal PersonalData { get; set; }
        }
    }

    public partial class SecondProtocolParticipantInfo
    {
        /// <summary>ID of the lot participant whose claim the record is about.</summary>
        public int ParticipantId { get; set; }
    }

    public partial class SecondProtocolDocumentGenerator
    {
        /// <summary>The lot of the protocol (the generator's data key); null when no stored lot has that ID.</summary>
        protected Lot Lot
        {
            get { return BaseObject.LoadObject<Lot>(LotId); }
        }

        /// <summary>The withdrawn claims among the lot's trading result records.</summary>
        protected List<SecondProtocolParticipantInfo> LotClaimsWithdrawal
        {
            get
            {
                using (var filter = new SecondProtocolParticipantInfo.Filter { LotId = LotId })
                    return SecondProtocolParticipantInfo.Find(filter).Where(r => r.IsClaimWithdrawn).ToList();
            }
        }

        /// <summary>
        /// The commission results on the applications of the lot's participants that have no trading
        /// result record of their own.
        /// </summary>
        protected List<AbstractOtcParticipant_LotParticipantResult> OtherParticipantsCommission
        {
            get
            {
                var lot = Lot;
                if (lot == null)
                    return new List<AbstractOtcParticipant_LotParticipantResult>();
                var own = (OtcParticipantInfo ?? new List<SecondProtocolParticipantInfo>()).Select(pi => pi.LotParticipantId).ToList();
                return lot.LotParticipant.Where(p => !own.Contains(p.Id)).SelectMany(p => p.LotApplicationResult).ToList();
            }
        }

        /// <summary>Votes of the members present at the meeting on the application.</summary>
        protected List<OtcParticipantCommission> GetPresentParticipantCommission(ProtocolLotParticipant item)
        {
            return OtcParticipantCommission.Of(item, true);
        }

        /// <summary>Votes of the members absent from the meeting on the application.</summary>
        protected List<OtcParticipantCommission> GetAbsentParticipantCommission(ProtocolLotParticipant item)
        {
            return OtcParticipantCommission.Of(item, false);
        }

        /// <summary>The participant's personal data from the trading results; null without them.</summary>
        protected OtcParticipant_LotPersonal GetParticipantPersonalDataInfo(ProtocolLotParticipant item)
        {
            return OtcParticipant_LotPersonal.OfParticipant(item.Id);
        }

        /// <summary>Таблица отсутствовавших членов комиссии: one row per absent member, with the member's name.</summary>
        protected TableFields CommissionAbsentUserTableFields
        {
            get
            {
                return new RowsTableFields("ORDER_REDUCTION_COMMISSION_ABSENT_USERS_TABLE", o =>
                    {
                        var present = new List<CommissionUser>();
                        var absent = new List<CommissionUser>();
                        InitCommissionUserLists(ref present, ref absent);
                        return absent;
                    },
                    new Field("ORDER_REDUCTION_COMMISSION_ABSENT_USER_NAME", (o, f) => ((CommissionUser)o).GetFullName()));
            }
        }

        /// <summary>Таблица участников ОТК: one row per participant's personal data, with the short name.</summary>
        protected TableFields OtkParticipantTableFields
        {
            get
            {
                return new RowsTableFields("ORDER_OTC_PARTICIPANTS_TABLE", o =>
                    (OtcParticipantInfo ?? new List<SecondProtocolParticipantInfo>())
                        .Select(pi => OtcParticipant_LotPersonal.OfParticipant(pi.LotParticipantId)).Where(p => p != null),
                    new Field("ORDER_OTC_PARTICIPANT_NAME", GetSingleLotParticipantWinnerName));
            }
        }
    }

    /// <summary>A table found by its marker text whose rows a delegate gives; the row fields fill the cells in their order.</summary>
    public class RowsTableFields : TableFields
    {
        private readonly System.Func<BaseObject, IEnumerable<BaseObject>> _rows;

        public RowsTableFields(string findString, System.Func<BaseObject, IEnumerable<BaseObject>> rows, params Field[] rowFields)
            : base(new Field(findString, (o, f) => null), rowFields)
        {
            _rows = rows;
            Placeholder = findString;
            for (int i = 0; i < rowFields.Length; i++)
                rowFields[i].CellIndex = rowFields[i].CellIndex ?? (i + 1).ToString();
        }

        public override IEnumerable<BaseObject> GetValue(BaseObject baseObject)
        {
            return _rows(baseObject).ToList();
        }
    }
}
