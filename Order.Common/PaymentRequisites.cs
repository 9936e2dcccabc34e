/*
 * Wraps one payment requisites record as a BaseObject, and each property maps onto an
 * FModel.PaymentRequisites attribute through the inherited Attr accessor. Besides domestic bank
 * details it holds a group of foreign-bank strings used alongside Country. It also links to
 * Account, Participant, Borrower, Etp and RequisiteOwner objects and keeps a validity window of
 * ActivationTime and EndTime. Only ActivationTime, EndTime and RequisiteHistoryID check HasData
 * before reading, so an unset value comes back as null or 0 instead of going through the cast.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Класс, представляющий обертку платежных реквизитов
    /// </summary>
    [Serializable]
    public partial class PaymentRequisites : BaseObject
    {
        public static new PathsCollection AllBaseAttributes
        {
            // The cast assumes Attributes() yields a PathsCollection. Because the member is static
            // new, it hides the base AllBaseAttributes, so callers get this model's set only when
            // they name this type.
            get { return (PathsCollection)FModel.PaymentRequisites.Attributes(); }
        }

        public int ID
        {
            // ID maps to the model's oid attribute, not to an attribute named ID.
            get { return (int)Attr(FModel.PaymentRequisites.oid); }
            set { Attr(FModel.PaymentRequisites.oid, value); }
        }

        public string BIK
        {
            // BIK is held as a string, so any leading zeros stay exactly as written.
            get { return (string)Attr(FModel.PaymentRequisites.BIK); }
            set { Attr(FModel.PaymentRequisites.BIK, value); }
        }

        public string PersonalAccount
        {
            get { return (string)Attr(FModel.PaymentRequisites.PersonalAccount); }
            set { Attr(FModel.PaymentRequisites.PersonalAccount, value); }
        }

        public string SettlementAccount
        {
            get { return (string)Attr(FModel.PaymentRequisites.SettlementAccount); }
            set { Attr(FModel.PaymentRequisites.SettlementAccount, value); }
        }

        public string CorrespondentAccount
        {
            get { return (string)Attr(FModel.PaymentRequisites.CorrespondentAccount); }
            set { Attr(FModel.PaymentRequisites.CorrespondentAccount, value); }
        }

        public string SettlementBankName
        {
            get { return (string)Attr(FModel.PaymentRequisites.SettlementBankName); }
            set { Attr(FModel.PaymentRequisites.SettlementBankName, value); }
        }

        public string SettlementBankAddress
        {
            get { return (string)Attr(FModel.PaymentRequisites.SettlementBankAddress); }
            set { Attr(FModel.PaymentRequisites.SettlementBankAddress, value); }
        }

        public Account Account
        {
            get { return (Account)Attr(FModel.PaymentRequisites.Account); }
            set { Attr(FModel.PaymentRequisites.Account, value); }
        }

        public DateTime? ActivationTime
        {
            get
            {
                // An unset activation time returns null here instead of reaching the cast, so null
                // means no value is stored.
                if (!HasData(FModel.PaymentRequisites.ActivationTime))
                {
                    return null;
                }
                return (DateTime?)Attr(FModel.PaymentRequisites.ActivationTime);
            }
            set { Attr(FModel.PaymentRequisites.ActivationTime, value); }
        }

        public DateTime? EndTime
        {
            get
            {
                // Uses the same guard as ActivationTime, so an EndTime with no stored data reads
                // as null.
                if (!HasData(FModel.PaymentRequisites.EndTime))
                {
                    return null;
                }
                return (DateTime?)Attr(FModel.PaymentRequisites.EndTime);
            }
            set { Attr(FModel.PaymentRequisites.EndTime, value); }
        }
        
        public Participant Participant
        {
            get { return (Participant)Attr(FModel.PaymentRequisites.Participant); }
            set { Attr(FModel.PaymentRequisites.Participant, value); }
        }

        public string RequisiteName
        {
            // The property is named RequisiteName but stores into the model's Name attribute.
            get { return (string)Attr(FModel.PaymentRequisites.Name); }
            set { Attr(FModel.PaymentRequisites.Name, value); }
        }

        /// <summary>
        /// Идентификатор оригинала
        /// </summary>
        /// При обновлении реквизитов
        /// создаем новую запись с копированием полей из старой,
        /// подставляя реквизит оригинала в новую запись.
        public int RequisiteHistoryID
        {
            get
            {
                // An unset history ID reads as 0, so 0 marks a record with no stored original id
                // and cannot be told apart from an explicitly stored 0.
                if (!HasData(FModel.PaymentRequisites.RequisiteHistoryID))
                {
                    return 0;
                }
                return (int)Attr(FModel.PaymentRequisites.RequisiteHistoryID);
            }
            set { Attr(FModel.PaymentRequisites.RequisiteHistoryID, value); }
        }

        public Etp Etp
        {
            // The model attribute is spelled ETP, while the property and its type are Etp.
            get { return (Etp)Attr(FModel.PaymentRequisites.ETP); }
            set { Attr(FModel.PaymentRequisites.ETP, value); }
        }

        public Participant Borrower
        {
            // Borrower is a second Participant link kept in its own attribute, separate from the
            // Participant property.
            get { return (Participant)Attr(FModel.PaymentRequisites.Borrower); }
            set { Attr(FModel.PaymentRequisites.Borrower, value); }
        }
        
        public Country Country 
        {
            get { return (Country)Attr(FModel.PaymentRequisites.Country); }
            set { Attr(FModel.PaymentRequisites.Country, value); } 
        }

        /// <summary>
        /// Идентификатор иностранного банка
        /// </summary>
        public string ForeignBankIdentifier
        {
            // The four Foreign* strings are plain attributes whose setters apply no check against
            // Country, and setting one leaves the domestic BIK and account fields unchanged.
            get { return (string)Attr(FModel.PaymentRequisites.ForeignBankIdentifier); }
            set { Attr(FModel.PaymentRequisites.ForeignBankIdentifier, value); }
        }

        /// <summary>
        /// Наименование иностранного банка
        /// </summary>
        public string ForeignBankName
        {
            get { return (string)Attr(FModel.PaymentRequisites.ForeignBankName); }
            set { Attr(FModel.PaymentRequisites.ForeignBankName, value); }
        }

        /// <summary>
        /// Адрес иностранного банка
        /// </summary>
        public string ForeignBankAddress
        {
            get { return (string)Attr(FModel.PaymentRequisites.ForeignBankAddress); }
            set { Attr(FModel.PaymentRequisites.ForeignBankAddress, value); }
        }

        /// <summary>
        /// Расчетный счет иностранного банка в стране его регистрации
        /// </summary>
        public string ForeignSettlementAccount
        {
            get { return (string)Attr(FModel.PaymentRequisites.ForeignSettlementAccount); }
            set { Attr(FModel.PaymentRequisites.ForeignSettlementAccount, value); }
        }

        public RequisiteOwner RequisiteOwner
        {
            get { return (RequisiteOwner)Attr(FModel.PaymentRequisites.RequisiteOwner); }
            set { Attr(FModel.PaymentRequisites.RequisiteOwner, value); }
        }
    }
}
