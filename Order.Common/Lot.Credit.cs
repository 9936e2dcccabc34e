using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>A lot of a procedure as the credit requests read it: its status and the credit terms of its type.</summary>
    [Serializable]
    public partial class Lot : BaseObject
    {
        public int ID { get; set; }

        public LotStatus Status { get; set; }

        /// <summary>The credit terms of the lot's type.</summary>
        public LotTypeParameters LotTypeParameters { get; set; }

        public LotStatus GetLotStatus()
        {
            return Status;
        }
    }

    /// <summary>The credit terms of a lot type: the interest rate for each period of days.</summary>
    [Serializable]
    public class LotTypeParameters
    {
        public decimal InterestRate { get; set; }

        public int InterestDays { get; set; }
    }
}
