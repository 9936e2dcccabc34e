/*
 * Serializable ORM entity that links one message to a credit protocol, recording its initiator and
 * whether the entry is an offer reminder.
 */
using System;
using ORM.Engine;


namespace Order.Common
{
    [System.SerializableAttribute()]
    public partial class CreditProtocolEntry : BaseObject
    {
        #region System Fields and Properties

        public static new PathsCollection AllBaseAttributes {get;}
        public Int32 ID {get;set;}
        public CreditProtocol CreditProtocol {get;set;}
        public Message Message {get;set;}
        public CreditProtocolInitiator CreditProtocolInitiator {get;set;}
        public Boolean IsOfferReminder {get;set;}

        #endregion
    }
}
