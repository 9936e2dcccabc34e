/*
 * Serializable ORM entity pairing an Account's total, main and blocked sums with optional
 * participant-side counterparts, plus a state, number, creation date, comment and a signature held
 * both as bytes and as a DocumentFile.
 */
namespace Order.Common
{
    using System;
    using ORM.Engine;
    using ORM.Engine.Events;

    /// <summary>
    /// Схема заполнения таблицы, в котором отображаются суммы участников.
    /// </summary>
    [Serializable]
    public partial class AccountValidation : BaseObject
    {
        public static PathsCollection AllBaseAttributes { get; }

        public int ID { get; set; }
        public Account Account { get; set; }
        public CommonState State { get; set; }
        public string Number { get; set; }
        public DateTime CreateDate { get; set; }
        public decimal TotalSum { get; set; }
        public decimal Sum { get; set; }
        public decimal BlockedSum { get; set; }
        /// <summary>
        /// Participant figures are nullable, unlike the account sums above, so they may be absent.
        /// </summary>
        public decimal? ParticipantTotalSum { get; set; }
        public decimal? ParticipantSum { get; set; }
        public decimal? ParticipantBlockedSum { get; set; }
        public string Comment { get; set; }
        public byte[] Signature { get; set; }
        public DocumentFile SignatureFile { get; set; }
    }
}
