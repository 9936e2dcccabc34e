/*
 * Serializable ORM entity recording one action on a credit offer: its type, date, user, status and
 * a comment.
 */
using System;
using ORM.Engine;


namespace Order.Common
{
    [System.SerializableAttribute()]
    public class CreditOfferAction : BaseObject
    {
        #region System Fields and Properties

        /// <summary>
        /// The new modifier hides the base class member of this name rather than overriding it.
        /// </summary>
        public static new PathsCollection AllBaseAttributes {get;}
        public Int32 ID {get;set;}
        public CreditOffer CreditOffer {get;set;}
        public String ActionType {get;set;}
        public DateTime ActionDate {get;set;}
        public User User {get;set;}
        public CreditOfferStatus CreditOfferStatus {get;set;}
        public String Comment {get;set;}

        #endregion
    }
}
