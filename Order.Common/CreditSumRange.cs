/*
 * Maps one row of tCreditSumRange to an object holding a lower and an upper decimal sum, each
 * bound to its own column by its attribute configuration. Every property reads and writes through
 * BaseObject accessors by a string key, so the class keeps no fields of its own.
 */
using System;
using ORM.Engine.Entities;
using ORM.Engine;

namespace Order.Common
{
    [Serializable]
    [BaseObjectConfig(
        ClassName = "MideTix.CommonObjects.CreditSumRange",
        TableName = "tCreditSumRange",
        IDFieldName = "ID",
        MainPathName = "CreditSumRange",
        DeleteStatus = BaseObject.DELETE_STATUS_VALID)]
    public class CreditSumRange : BaseObject
    {
        #region Base attributes
        public int ID
        {
            get { return _GetID(); }
            // The int is handed to the base in its string form, so an ID of 42 reaches _SetID as
            // "42".
            set { _SetID(value.ToString()); }
        }
        #endregion

        #region Firm attributes
        [BaseObjectAttributeConfig(
        DBColumnName = "fSumFrom",
        AllowAccess = AccessType.Full)]
        public decimal SumFrom
        {
            get { return _GetAttributeValue_Decimal("SumFrom"); }
            set { _SetAttributeValue("SumFrom", value); }
        }

        [BaseObjectAttributeConfig(
        DBColumnName = "fSumTo",
        AllowAccess = AccessType.Full)]
        public decimal SumTo
        {
            get { return _GetAttributeValue_Decimal("SumTo"); }
            set { _SetAttributeValue("SumTo", value); }
        }
        #endregion

        #region Support references attributes
        #endregion

        #region Slave and Aggregated objects
        #endregion

        #region Paths
        public static PathsCollection AllBaseAttributes
        {
            // Passes this class's type to the base helper, so the collection describes
            // CreditSumRange rather than BaseObject.
            get { return _GetAllBaseAttributes(typeof(CreditSumRange)); }
        }
        #endregion
    }
}
