/*
 * Serializable BaseObject record that links a ComplaintExecution to the
 * ComplaintExecutionActionType applied to it, identified by an integer ID.
 */
using System;
using ORM.Engine;
using ORM.Engine.AttributesFactory;
using ORM.Engine.Search;
using ORM.Engine.Enums;

namespace Order.Common
{
	[global::System.SerializableAttribute()]
	public partial class ComplaintExecutionAction : BaseObject
	{

        #region *** AllBaseAttributes ***
        public static PathsCollection AllBaseAttributes { get; }
        #endregion
        #region *********************  PART 1 : BASE ATTRIBUTES ************************

        public int ID { get; set; }

        public ComplaintExecution ComplaintExecution { get; set; }

        /// <summary>
        /// Compare this with the static properties of ComplaintExecutionActionType, each of which
        /// loads a fixed row of that type by Guid.
        /// </summary>
        public ComplaintExecutionActionType Type { get; set; }
        #endregion

    public ComplaintExecutionAction()
    {
    }
    }
}
