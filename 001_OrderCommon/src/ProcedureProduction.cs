namespace Order.Common
{
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;

    /// <summary>
    /// Entity tying one procedure to its goods classification. As shown, every getter returns null
    /// or 0 and every setter discards its value, so nothing assigned here can be read back.
    /// </summary>
    [Serializable]
    public class ProcedureProduction : ORM.Engine.BaseObject
    {
        public static ORM.Engine.PathsCollection AllBaseAttributes
        {
            get
            {
                return null;
            }
        }
        public int ID
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }
        public Procedure Procedure
        {
            get
            {
                return null;
            }

            set
            {
            }
        }
        /// <summary>
        /// Returns null. Callers that read OKDP or OKPD must handle null.
        /// </summary>
        public OKDP OKDP
        {
            get
            {
                return null;
            }

            set
            {
            }
        }
        /// <summary>
        /// Held as a separate string next to OKDP; the getter still returns null.
        /// </summary>
        public string OKDPName
        {
            get
            {
                return null;
            }

            set
            {
            }
        }
        public OKPD OKPD
        {
            get
            {
                return null;
            }

            set
            {
            }
        }
    }
}
