using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// A promotion code issued by one lender with a validity end date.
    /// </summary>
    [Serializable]
    public partial class CreditPromotionCode : BaseObject
    {
        public static PathsCollection AllBaseAttributes { get; }

        public int ID { get; set; }

        public Participant CreditOrganization { get; set; }

        public string Value { get; set; }

        public PromotionCodeType PromotionCodeType { get; set; }

        public bool IsUsed { get; set; }

        /// <summary>
        /// Null while the code has not been used.
        /// </summary>
        public DateTime? UsedDate { get; set; }

        /// <summary>
        /// The request that used the code; unset while unused.
        /// </summary>
        public CreditRequest UsedByCreditRequest { get; set; }

        public DateTime ValidThroughDate { get; set; }
    }
}
