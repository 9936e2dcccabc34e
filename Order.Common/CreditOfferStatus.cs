/*
 * Partial ORM entity for credit offer statuses, each with an integer ID and a name. Static
 * properties expose nine fixed statuses by looking up pregenerated objects under keys 1 through 9,
 * so callers can use a named status rather than a bare key.
 */
using System;
using ORM.Engine;


namespace Order.Common
{
    [System.SerializableAttribute()]
    public partial class CreditOfferStatus : BaseObject
    {
        #region System Static Fields and Properties

        /// <summary>
        /// Each getter calls GetPregeneratedObject with its key on every access. For example,
        /// Акцептована asks for key 4, so renumbering a key changes which status that name returns.
        /// </summary>
        public static CreditOfferStatus Формируется { get { return GetPregeneratedObject<CreditOfferStatus>(1); } }
        public static CreditOfferStatus Отправлена { get { return GetPregeneratedObject<CreditOfferStatus>(2); } }
        public static CreditOfferStatus Отказ_в_выдаче_кредита { get { return GetPregeneratedObject<CreditOfferStatus>(3); } }
        public static CreditOfferStatus Акцептована { get { return GetPregeneratedObject<CreditOfferStatus>(4); } }
        public static CreditOfferStatus Отказ_поставщика { get { return GetPregeneratedObject<CreditOfferStatus>(5); } }
        public static CreditOfferStatus Истек_срок_ожидания { get { return GetPregeneratedObject<CreditOfferStatus>(6); } }
        public static CreditOfferStatus Отозвана_кредитной_организацией { get { return GetPregeneratedObject<CreditOfferStatus>(7); } }
        public static CreditOfferStatus Отозвана_оператором { get { return GetPregeneratedObject<CreditOfferStatus>(8); } }
        public static CreditOfferStatus Ожидает_подтверждения_отзыва { get { return GetPregeneratedObject<CreditOfferStatus>(9); } }

        #endregion

        #region System Fields and Properties

        public static new PathsCollection AllBaseAttributes {get;}
        public Int32 ID {get;set;}
        public String Name {get;set;}

        #endregion
    }
}
