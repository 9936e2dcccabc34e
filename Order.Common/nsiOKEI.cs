/*
 * Wraps one unit-of-measure reference record, mapping each property onto an FModel.nsiOKEI
 * attribute through the inherited Attr accessor. Names and symbols come in local and international
 * pairs. Every value except Actual is a string, including Code, so codes keep any leading zeros.
 * Unlike the other reference wrappers here, it exposes no ID property.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Класс, представляющий обертку таблицы единиц измерения
    /// </summary>
    [Serializable]
    public partial class nsiOKEI : BaseObject
    {
        public static new PathsCollection AllBaseAttributes
        {
            get { return (PathsCollection)FModel.nsiOKEI.Attributes(); }
        }

        public string Code
        {
            // Code is the only identifying value this wrapper exposes, and it is read as text
            // rather than as a number.
            get { return (string)Attr(FModel.nsiOKEI.nsiOKEI_Code); }
            set { Attr(FModel.nsiOKEI.nsiOKEI_Code, value); }
        }

        public string FullName
        {
            get { return (string)Attr(FModel.nsiOKEI.nsiOKEI_FullName); }
            set { Attr(FModel.nsiOKEI.nsiOKEI_FullName, value); }
        }

        public string LocalName
        {
            get { return (string)Attr(FModel.nsiOKEI.nsiOKEI_LocalName); }
            set { Attr(FModel.nsiOKEI.nsiOKEI_LocalName, value); }
        }

        public string InternationalName
        {
            get { return (string)Attr(FModel.nsiOKEI.nsiOKEI_InternationalName); }
            set { Attr(FModel.nsiOKEI.nsiOKEI_InternationalName, value); }
        }

        public string LocalSymbol
        {
            // LocalSymbol and InternationalSymbol are separate attributes, so setting one leaves
            // the other unchanged.
            get { return (string)Attr(FModel.nsiOKEI.nsiOKEI_LocalSymbol); }
            set { Attr(FModel.nsiOKEI.nsiOKEI_LocalSymbol, value); }
        }

        public string InternationalSymbol
        {
            get { return (string)Attr(FModel.nsiOKEI.nsiOKEI_InternationalSymbol); }
            set { Attr(FModel.nsiOKEI.nsiOKEI_InternationalSymbol, value); }
        }

        public bool Actual
        {
            get { return (bool)Attr(FModel.nsiOKEI.nsiOKEI_Actual); }
            set { Attr(FModel.nsiOKEI.nsiOKEI_Actual, value); }
        }

        public string Section
        {
            get { return (string)Attr(FModel.nsiOKEI.nsiOKEI_Section); }
            set { Attr(FModel.nsiOKEI.nsiOKEI_Section, value); }
        }
    }
}
