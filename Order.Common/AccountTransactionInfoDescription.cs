/*
 * Serializable ORM entity describing one additional parameter of a transaction, tied to its
 * AccountTransactionInfo by reference.
 */
namespace Order.Common
{
    using System;
    using ORM.Engine;
    using ORM.Engine.Events;

    /// <summary>
    /// Описание Дополнительных параметров к транзакции.
    /// </summary>
    [Serializable]
    public class AccountTransactionInfoDescription : BaseObject
    {
        public static PathsCollection AllBaseAttributes { get; }
        public int ID { get; set; }
        public AccountTransactionInfo AccountTransactionInfo { get; set; }
        public int ExternalType { get; set; }
        /// <summary>
        /// Typed value columns follow; each one except the string is nullable, so an unset one
        /// stays null.
        /// </summary>
        public int? IntValue { get; set; }
        public string VarcharValue { get; set; }
        public DateTime? DateValue { get; set; }
        public decimal? DecimalValue { get; set; }
    }
}
