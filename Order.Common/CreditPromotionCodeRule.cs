/*
 * Stores a rule that ties a credit organisation and a credit sum range to an integer rank, with no
 * behaviour of its own.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    [Serializable]
    public class CreditPromotionCodeRule : BaseObject
    {
        public static PathsCollection AllBaseAttributes { get; }

        public int ID { get; set; }

        public Participant CreditOrganization { get; set; }

        public CreditSumRange CreditSumRange { get; set; }

        public int Rank { get; set; }
    }
}
