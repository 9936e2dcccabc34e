namespace Order.Common
{
    // What the protocol documents print about a participant's application in the protocol.
    public partial class ProtocolLotParticipant
    {
        /// <summary>Порядковый номер заявки в протоколе</summary>
        public int Number { get { return GetValue<int>("Number"); } set { SetValue("Number", value); } }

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
    }
}
