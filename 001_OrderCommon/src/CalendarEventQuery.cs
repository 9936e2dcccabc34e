using System;
using ORM.Engine;
using System.Text;

namespace Order.Common
{
    /// <summary>
    /// Serializable, like the other query types, so instances can be serialized.
    /// </summary>
    [Serializable]
    public class CalendarEventQuery : Query
    {
        public override void BuildCommand(StringBuilder command, System.Data.SqlClient.SqlParameterCollection parameters, ref int joinsCounter)
        {
        }
    }
}
