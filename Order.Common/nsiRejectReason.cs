/*
 * Wraps one reject-reason reference record. It maps ID, Name, Actual, Code and a FederalLaw link
 * onto FModel.nsiRejectReason attributes through the inherited Attr accessor.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Класс, представляющий обертку таблицы причин решения о признании процедуры не состоявшейся
    /// </summary>
    [Serializable]
    public partial class nsiRejectReason : BaseObject
    {
        public static new PathsCollection AllBaseAttributes
        {
            get { return (PathsCollection)FModel.nsiRejectReason.Attributes(); }
        }

        public int ID
        {
            get { return (int)Attr(FModel.nsiRejectReason.oid); }
            set { Attr(FModel.nsiRejectReason.oid, value); }
        }

        public string Name
        {
            get { return (string)Attr(FModel.nsiRejectReason.Name); }
            set { Attr(FModel.nsiRejectReason.Name, value); }
        }

        public bool Actual
        {
            get { return (bool)Attr(FModel.nsiRejectReason.Actual); }
            set { Attr(FModel.nsiRejectReason.Actual, value); }
        }
        
        public string Code
        {
            // Code is a text attribute kept apart from the integer ID mapped to oid, so a record
            // carries both values independently.
            get { return (string)Attr(FModel.nsiRejectReason.Code); }
            set { Attr(FModel.nsiRejectReason.Code, value); }
        }

        public FederalLaw FederalLaw
        {
            // FederalLaw is a linked object read through the same accessor and cast to FederalLaw.
            get { return (FederalLaw)Attr(FModel.nsiRejectReason.FederalLaw); }
            set { Attr(FModel.nsiRejectReason.FederalLaw, value); }
        }
    }
}
