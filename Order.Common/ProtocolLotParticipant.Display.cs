using System;

namespace Order.Common
{
    // What the protocol documents print about a participant's application in the protocol.
    public partial class ProtocolLotParticipant
    {
        /// <summary>Номер заявки в протоколе (kept as text)</summary>
        public string Number { get { return GetValue<string>("Number"); } set { SetValue("Number", value); } }

        /// <summary>Цена предложения</summary>
        public decimal? Price { get { return GetValue<decimal?>("Price"); } set { SetValue("Price", value); } }

        /// <summary>Цена предложения с учётом преференции</summary>
        public decimal? PriceWithPreference { get { return GetValue<decimal?>("PriceWithPreference"); } set { SetValue("PriceWithPreference", value); } }

        /// <summary>Участник прошёл квалификационный отбор</summary>
        public bool Qualified { get { return GetValue<bool>("Qualified"); } set { SetValue("Qualified", value); } }

        /// <summary>Участник не прошёл квалификационный отбор</summary>
        public bool QualifiedFail { get { return GetValue<bool>("QualifiedFail"); } set { SetValue("QualifiedFail", value); } }

        /// <summary>Дата квалификации (null: not qualified or not known)</summary>
        public DateTime? QualifiedDate { get { return GetValue<DateTime?>("QualifiedDate"); } set { SetValue("QualifiedDate", value); } }

        /// <summary>Номер заявки</summary>
        public string ApplicationNumber { get { return GetValue<string>("ApplicationNumber"); } set { SetValue("ApplicationNumber", value); } }

        /// <summary>Причина отклонения заявки (null: not rejected on the application)</summary>
        public LotParticipantRejectReason AppRejectReason { get { return GetValue<LotParticipantRejectReason>("AppRejectReason"); } set { SetValue("AppRejectReason", value); } }

        /// <summary>Причина отклонения заявки комиссией (null: not rejected by the commission)</summary>
        public LotParticipantCommissionRejectReason CommissionRejectReason { get { return GetValue<LotParticipantCommissionRejectReason>("CommissionRejectReason"); } set { SetValue("CommissionRejectReason", value); } }

        /// <summary>The participant's name as the protocol lists it</summary>
        public string DisplayStringFull { get { return GetValue<string>("DisplayStringFull"); } set { SetValue("DisplayStringFull", value); } }

        /// <summary>Наименование (имя) участника, as the organizer's table prints it</summary>
        public string FirstName { get { return GetValue<string>("FirstName"); } set { SetValue("FirstName", value); } }

        /// <summary>Вид категории участника, заданной организатором (0: none; then only the name is printed)</summary>
        public int OrganizerAttributeCategoryType { get { return GetValue<int>("OrganizerAttributeCategoryType"); } set { SetValue("OrganizerAttributeCategoryType", value); } }

        /// <summary>Значение категории участника</summary>
        public string OrganizerAttributeCategoryValue { get { return GetValue<string>("OrganizerAttributeCategoryValue"); } set { SetValue("OrganizerAttributeCategoryValue", value); } }

        /// <summary>Данные участника - юридического лица (null for a person)</summary>
        public CompanyUser CompanyUser { get { return LotParticipant != null ? LotParticipant.CompanyUser : null; } }

        /// <summary>Данные участника - физического лица или ИП</summary>
        public IPUser IPUser { get { return LotParticipant != null ? LotParticipant.IPUser : null; } }
    
        /// <summary>ID заявки участника (the lot participant's ID; 0 without one)</summary>
        public int LotApplicationId { get { return LotParticipant != null ? LotParticipant.ID : 0; } }

        /// <summary>Журнал записи: when the entry was created</summary>
        public RecordJournaling Journaling { get { return new RecordJournaling(this); } }
    }

    /// <summary>
    /// The journal data of a stored record: its DateCreate attribute.
    /// </summary>
    public sealed class RecordJournaling
    {
        private readonly ORM.Engine.BaseObject _record;

        public RecordJournaling(ORM.Engine.BaseObject record)
        {
            _record = record;
        }

        /// <summary>Дата создания записи (DateTime.MinValue when not recorded)</summary>
        public DateTime GetDateCreate()
        {
            return _record.GetValue<DateTime>("DateCreate");
        }
    }
}
