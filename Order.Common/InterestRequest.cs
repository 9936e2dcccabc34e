/*
 * Maps tInterestRequest rows to objects pairing a maturity date with the CreditOffer they refer
 * to. The date is a plain attribute in column fMaturity. The offer is a reference attribute whose
 * column fCreditOfferID links the row to a CreditOffer, and its reads and writes go through the
 * reference accessors of BaseObject.
 */
using System;
using ORM.Engine.Entities;
using ORM.Engine;

namespace Order.Common
{
    [Serializable]
    [BaseObjectConfig(
        ClassName = "MideTix.CommonObjects.InterestRequest",
        TableName = "tInterestRequest",
        IDFieldName = "ID",
        MainPathName = "InterestRequest",
        DeleteStatus = BaseObject.DELETE_STATUS_VALID)]
    public class InterestRequest : BaseObject
    {
        #region Base attributes
        public int ID
        {
            get { return _GetID(); }
            set { _SetID(value.ToString()); }
        }
        #endregion

        #region Firm attributes
        [BaseObjectAttributeConfig(
        DBColumnName = "fMaturity",
        AllowAccess = AccessType.Full)]
        public System.DateTime Maturity
        {
            get { return _GetAttributeValue_DateTime("Maturity"); }
            set { _SetAttributeValue("Maturity", value); }
        }
        #endregion

        #region Support references attributes
        [BaseObjectAttributeReferenceConfig(
        RelatedDataType = typeof(CreditOffer),
        RelatedPathName = "CreditOffer",
        DBColumnName = "fCreditOfferID",
        AllowAccess = AccessType.Full)]
        public CreditOffer CreditOffer
        {
            get { return _GetAttributeValue_BaseObject<CreditOffer>("CreditOffer"); }
            // References are written with _SetAttributeReferenceValue rather than the
            // _SetAttributeValue used for plain attributes, and the getter asks the base for a
            // typed CreditOffer under the same key.
            set { _SetAttributeReferenceValue("CreditOffer", value); }
        }
        #endregion

        #region Slave and Aggregated objects
        #endregion

        #region Paths
        public static PathsCollection AllBaseAttributes
        {
            get { return _GetAllBaseAttributes(typeof(InterestRequest)); }
        }
        #endregion
    }
}
