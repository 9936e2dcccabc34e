/*
 * Maps tCustomerAgent rows to objects carrying only an ID and a Name, both stored through the
 * BaseObject ID and name accessors rather than per-attribute keys. Its configuration sets
 * NothingFilling as the filling strategy and MainOrg as the main path.
 */
using System;
using ORM.Engine.Entities;
using ORM.Engine;

namespace Order.Common
{
    [Serializable]
    [BaseObjectConfig(
        ClassName = "MideTix.CommonObjects.CustomerAgent",
        TableName = "tCustomerAgent",
        IDFieldName = "ID",
        NameFieldName = "Name",
        MainPathName = "MainOrg",
        DeleteStatus = BaseObject.DELETE_STATUS_VALID,
        FillingStrategy = FillingStrategyType.NothingFilling)]
    public class CustomerAgent : BaseObject
    {
        #region Base attributes
        public int ID
        {
            get { return _GetID(); }
            set { _SetID(value.ToString()); }
        }

        public string Name
        {
            get { return _GetName(); }
            set { _SetName(value); }
        }
        #endregion

        #region Paths
        public static PathsCollection AllBaseAttributes
        {
            get { return _GetAllBaseAttributes(typeof(CustomerAgent)); }
        }
        #endregion
    }
}
