/*
 * Serializable document-file entity that ties a file to a credit offer and a credit protocol, and
 * carries a participant signature as raw bytes.
 */
using System;
using ORM.Engine;


namespace Order.Common
{
    [System.SerializableAttribute()]
    public class CreditOfferFile : DocumentFile
    {
        #region System Fields and Properties

        public static new PathsCollection AllBaseAttributes {get;}
        public CreditOffer CreditOffer {get;set;}
        public Byte[] ParticipantSignature {get;set;}
        public CreditProtocol CreditProtocol {get;set;}

        #endregion
    }
}
