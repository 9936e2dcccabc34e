/*
 * Links a procedure to classification codes. ProcedureProduction holds an ID, a Procedure
 * reference, an OKDP reference with a separate OKDPName string, and an OKPD reference. Each
 * property reads and writes through BaseObject's Get and Set, using a string key equal to the
 * property name.
 */
namespace Order.Common
{
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;

    /// <summary>
    /// Entity tying one procedure to its goods classification.
    /// </summary>
    [Serializable]
    public class ProcedureProduction : ORM.Engine.BaseObject
    {
        public static ORM.Engine.PathsCollection AllBaseAttributes
        {
            get
            {
                // Returns null rather than a collection, so callers get no attribute paths from
                // this class.
                return null;
            }
        }
        public int ID
        {
            get
            {
                return Get<int>("ID");
            }

            set
            {
                Set("ID", value);
            }
        }
        public Procedure Procedure
        {
            get
            {
                return Get<Procedure>("Procedure");
            }

            set
            {
                Set("Procedure", value);
            }
        }
        public OKDP OKDP
        {
            get
            {
                return Get<OKDP>("OKDP");
            }

            set
            {
                Set("OKDP", value);
            }
        }
        /// <summary>
        /// Held as a separate string next to OKDP.
        /// </summary>
        public string OKDPName
        {
            get
            {
                // Reads its own key and never looks at OKDP, so the name stays whatever was last
                // set, even after OKDP changes.
                return Get<string>("OKDPName");
            }

            set
            {
                Set("OKDPName", value);
            }
        }
        public OKPD OKPD
        {
            get
            {
                return Get<OKPD>("OKPD");
            }

            set
            {
                Set("OKPD", value);
            }
        }
    }
}
