/*
 * Maps tMutualFund rows to objects with a name, a sum, an int history value and a reference to a
 * Participant stored in column fCreditOrganizationID. Unlike the other classes in this group it is
 * configured with DELETE_STATUS_MARK. BaseObject holds every value under a string key shared by
 * its getter and setter.
 */
using System;
using ORM.Engine.Entities;
using ORM.Engine;

namespace Order.Common
{
    [Serializable]
    [BaseObjectConfig(
        ClassName = "MideTix.CommonObjects.MutualFund",
        TableName = "tMutualFund",
        IDFieldName = "ID",
        MainPathName = "MutualFund",
        DeleteStatus = BaseObject.DELETE_STATUS_MARK)]
    public class MutualFund : BaseObject
    {
        #region Base attributes
        public int ID
        {
            get { return _GetID(); }
            set { _SetID(value.ToString()); }
        }
        #endregion

        #region Firm attributes
        /// <summary>
        /// The 100-character limit is declared only in this attribute, and the setter below passes
        /// any string straight to the base.
        /// </summary>
        [BaseObjectAttributeConfig(
        DBColumnName = "fName",
        AllowAccess = AccessType.Full,
        LimitationType = TextLimitationType.LimitLength,
        MaxLength = 100)]
        public string Name
        {
            get { return _GetAttributeValue_String("Name"); }
            set { _SetAttributeValue("Name", value); }
        }

        [BaseObjectAttributeConfig(
        DBColumnName = "fSum",
        AllowAccess = AccessType.Full)]
        public decimal Sum
        {
            get { return _GetAttributeValue_Decimal("Sum"); }
            set { _SetAttributeValue("Sum", value); }
        }

        [BaseObjectAttributeConfig(
        DBColumnName = "fPaymentRequisitesHistory",
        AllowAccess = AccessType.Full)]
        public int PaymentRequisitesHistory
        {
            get { return _GetAttributeValue_Int("PaymentRequisitesHistory"); }
            set { _SetAttributeValue("PaymentRequisitesHistory", value); }
        }
        #endregion

        #region Support references attributes
        [BaseObjectAttributeReferenceConfig(
        RelatedDataType = typeof(Participant),
        RelatedPathName = "InsurancedCustomer",
        DBColumnName = "fCreditOrganizationID",
        AllowAccess = AccessType.Full)]
        public Participant CreditOrganization
        {
            // The getter and setter key this reference by the property name CreditOrganization,
            // not by the RelatedPathName given in the attribute above.
            get { return _GetAttributeValue_BaseObject<Participant>("CreditOrganization"); }
            set { _SetAttributeReferenceValue("CreditOrganization", value); }
        }
        #endregion

        #region Slave and Aggregated objects
        #endregion

        #region Paths
        public static PathsCollection AllBaseAttributes
        {
            // Passing typeof(MutualFund) makes the base build the path list for this class.
            get { return _GetAllBaseAttributes(typeof(MutualFund)); }
        }
        #endregion
    }
}
