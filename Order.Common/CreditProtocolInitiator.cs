/*
 * Partial ORM entity for the initiator values referenced by credit protocol entries, each with an
 * ID and a name. Three static properties return pregenerated objects for keys 1 to 3.
 */
using System;
using ORM.Engine;


namespace Order.Common
{
    [System.SerializableAttribute()]
    public partial class CreditProtocolInitiator : BaseObject
    {
        #region System Static Fields and Properties

        /// <summary>
        /// Keys follow the order here: Кредитная_организация is 1, Поставщик is 2 and Оператор is
        /// 3.
        /// </summary>
        public static CreditProtocolInitiator Кредитная_организация { get { return GetPregeneratedObject<CreditProtocolInitiator>(1); } }
        public static CreditProtocolInitiator Поставщик { get { return GetPregeneratedObject<CreditProtocolInitiator>(2); } }
        public static CreditProtocolInitiator Оператор { get { return GetPregeneratedObject<CreditProtocolInitiator>(3); } }

        #endregion

        #region System Fields and Properties

        public static new PathsCollection AllBaseAttributes {get;}
        public Int32 ID {get;set;}
        public String Name {get;set;}

        #endregion
    }
}
