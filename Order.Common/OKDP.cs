/*
 * Wraps one OKDP classifier record as a BaseObject, and each property reads and writes an
 * FModel.OKDP attribute through the inherited Attr accessor. Records carry a code plus a
 * kod_l..kod_r range. GetParentOkdpCodes uses these ranges to collect the kod_l of every record
 * whose range encloses this record's Kod.
 */
using System;
using ORM.Engine;
using System.Collections.Generic;

namespace Order.Common
{
    /// <summary>
    /// Класс, представляющий обертку макета ОКДП
    /// </summary>
    [Serializable]
    public partial class OKDP : BaseObject
    {
        /// <summary>
        /// Состав иерархии
        /// </summary>
        public List<string> GetParentOkdpCodes()
        {
            // The filter keeps records with kod_l <= Kod <= kod_r, as the ORM compares them. For
            // example, a row spanning 1200 to 1299 encloses Kod 1234, while a row spanning 1300 to
            // 1399 does not.
            var fs = M.Q().ANY(okdp => okdp.kod_l <= Kod && okdp.kod_r >= Kod);
            var okdps = FModel.OKDP.ToList(fs);

            // Each matched record is reduced to its kod_l, so an empty match yields an empty list
            // rather than null.
            return okdps.ConvertAll(e => e.kod_l);
        }

        public static new PathsCollection AllBaseAttributes
        {
            get { return (PathsCollection) FModel.OKDP.Attributes(); }
        }

        public string Kod
        {
            get { return (string) Attr(FModel.OKDP.kod); }
            set { Attr(FModel.OKDP.kod, value); }
        }

        public string Name
        {
            get { return (string) Attr(FModel.OKDP.okdp_Name); }
            set { Attr(FModel.OKDP.okdp_Name, value); }
        }

        public string kod_l
        {
            get { return (string) Attr(FModel.OKDP.okdp_kod_l); }
            set { Attr(FModel.OKDP.okdp_kod_l, value); }
        }

        public string kod_r
        {
            get { return (string) Attr(FModel.OKDP.okdp_kod_r); }
            set { Attr(FModel.OKDP.okdp_kod_r, value); }
        }

        public bool Visible
        {
            get { return (bool) Attr(FModel.OKDP.okdp_Visible, true); }
            set { Attr(FModel.OKDP.okdp_Visible, value); }
        }

        public Industry Industry
        {
            get { return (Industry) Attr(FModel.OKDP.Industry); }
            set { Attr(FModel.OKDP.Industry, value); }
        }
        
        public OKDP Parent
        {
            get { return (OKDP)Attr(FModel.OKDP.Parent); }
            set { Attr(FModel.OKDP.Parent, value); }
        }
    }
}
