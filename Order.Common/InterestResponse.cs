/*
 * Maps tInterestResponse rows to objects holding an interest sum and an actual duration, linked
 * through column fInterestRequestID to the InterestRequest they belong to. Together with
 * InterestRequest this forms a chain from response to request to CreditOffer, and BaseObject
 * resolves each link as a reference attribute. Plain values and the reference follow one pattern:
 * a single string key is used by both the getter and the setter.
 */
using System;
using ORM.Engine.Entities;
using ORM.Engine;

namespace Order.Common
{
    [Serializable]
    [BaseObjectConfig(
        ClassName = "MideTix.CommonObjects.InterestResponse",
        TableName = "tInterestResponse",
        IDFieldName = "ID",
        MainPathName = "InterestResponse",
        DeleteStatus = BaseObject.DELETE_STATUS_VALID)]
    public class InterestResponse : BaseObject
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
        DBColumnName = "fInterestSum",
        AllowAccess = AccessType.Full)]
        public decimal InterestSum
        {
            get { return _GetAttributeValue_Decimal("InterestSum"); }
            set { _SetAttributeValue("InterestSum", value); }
        }

        [BaseObjectAttributeConfig(
        DBColumnName = "fActualDuration",
        AllowAccess = AccessType.Full)]
        public int ActualDuration
        {
            // Read back through the int accessor, matching the int the setter stores under the
            // same key; renaming the property means changing both strings together.
            get { return _GetAttributeValue_Int("ActualDuration"); }
            set { _SetAttributeValue("ActualDuration", value); }
        }
        #endregion

        #region Support references attributes
        [BaseObjectAttributeReferenceConfig(
        RelatedDataType = typeof(InterestRequest),
        RelatedPathName = "InterestRequest",
        DBColumnName = "fInterestRequestID",
        AllowAccess = AccessType.Full)]
        public InterestRequest InterestRequest
        {
            get { return _GetAttributeValue_BaseObject<InterestRequest>("InterestRequest"); }
            set { _SetAttributeReferenceValue("InterestRequest", value); }
        }
        #endregion

        #region Slave and Aggregated objects
        #endregion

        #region Paths
        public static PathsCollection AllBaseAttributes
        {
            // Passing typeof(InterestResponse) makes the base build the path list for this class.
            get { return _GetAllBaseAttributes(typeof(InterestResponse)); }
        }
        #endregion
    }
}
