/*
 * Persisted status entry with an integer ID and Name, referenced by ReductionAction.Status.
 */
using System;

using ORM.Engine;

namespace Order.Common
{
    [Serializable]
    public partial class ReductionStatus : BaseObject
    {
        public int ID
        {
            get;
            set;
        }
        #region Свойства

        public string Name
        {
            get;
            set;
        }
        #endregion
    }
}
