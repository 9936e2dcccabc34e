using System;
using ORM.Engine;


namespace Order.Common
{
    /// <summary>
    /// A document file attached to a credit request; the request's files are signed together.
    /// </summary>
    [System.SerializableAttribute()]
    public class CreditRequestFile : DocumentFile
    {
        public CreditRequest CreditRequest {get;set;}
    }
}
