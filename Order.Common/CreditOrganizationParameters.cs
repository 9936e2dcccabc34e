/*
 * Serializable ORM entity holding settings for one credit organization participant: a promotion
 * code mode, two interest values, a fixed-commission flag, a type and a visibility priority.
 */
using System;
using ORM.Engine;


namespace Order.Common
{
    [System.SerializableAttribute()]
    public partial class CreditOrganizationParameters : BaseObject
    {
        #region System Fields and Properties

        public static new PathsCollection AllBaseAttributes {get;}
        public Int32 ID {get;set;}
        public Participant CreditOrganization {get;set;}
        public PromotionCodeMode PromotionCodeMode {get;set;}
        public Decimal Interest {get;set;}
        public Decimal OwnInterest {get;set;}
        public Boolean FixedComissionOnly {get;set;} = false;
        public CreditOrganizationType CreditOrganizationType {get;set;}
        /// <summary>
        /// As a Byte, the priority ranges from 0 to 255, and new instances start at 0.
        /// </summary>
        public Byte CreditRequestVisibilityPriority {get;set;} = 0;

        #endregion
    }
}
