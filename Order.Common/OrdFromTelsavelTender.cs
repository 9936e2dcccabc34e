using System;
using System.Configuration;

namespace Order.Common
{
    /// <summary>The filling of the procedure listing from the tender site: when it last ran and the site's address.</summary>
    public static class OrdFromTelsavelTender
    {
        /// <summary>The moment of the last fill (the procedures filled then carry it too).</summary>
        public static DateTime LastChangeDate { get; set; }

        /// <summary>Address of the tender site (application setting "UrlTelsavel21").</summary>
        public static string UrlTelsavel21
        {
            get { return ConfigurationManager.AppSettings["UrlTelsavel21"]; }
        }
    }

    /// <summary>The laws a procedure of the listing is held under (the number of the law; KZ: a commercial purchase).</summary>
    public enum FederalLaws
    {
        KZ = 0,
        FZ44 = 44,
        FZ223 = 223
    }
}
