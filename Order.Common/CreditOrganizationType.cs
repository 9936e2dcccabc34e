/*
 * Models a stored kind of lender with an ID and Name; each static property fetches a pregenerated
 * instance through the base class by fixed id.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// A kind of lending organization; the static properties name the fixed kinds.
    /// </summary>
    [Serializable]
    public class CreditOrganizationType : BaseObject
    {
        /// <summary>
        /// Each property is bound to its hard-coded id, so renumbering changes which stored kind it
        /// returns.
        /// </summary>
        public static CreditOrganizationType ПИФ { get { return GetPregeneratedObject<CreditOrganizationType>(1); } }

        public static CreditOrganizationType Микрофинансовая_организация { get { return GetPregeneratedObject<CreditOrganizationType>(2); } }

        public static CreditOrganizationType Банк { get { return GetPregeneratedObject<CreditOrganizationType>(3); } }

        public static PathsCollection AllBaseAttributes { get; }

        public int ID { get; set; }

        public string Name { get; set; }
    }
}
