/*
 * Builds an UPDATE on MESSAGE_SEND that adds one to NB_TRIES, with a NULL count taken as 0, and
 * stamps LAST_DATE. It applies only to the row whose VID is NotificationId, and only while fewer
 * than 20 tries are recorded.
 */
using System;
using System.Text;
using ORM.Engine;
using System.Data.SqlClient;

namespace Order.Common
{
    [Serializable]
    public partial class MessageSendQuery : Query
    {
        #region IQuery Members

        public override void BuildCommand(StringBuilder command, SqlParameterCollection parameters, ref int joinsCounter)
        {
            command.Append("update MESSAGE_SEND " + Environment.NewLine +
                            "set NB_TRIES = isnull(NB_TRIES, 0) + 1," +
                            " LAST_DATE = getdate()"+ Environment.NewLine +
                            "where VID = #MESSAGE_VID and isnull(NB_TRIES, 0) < 20");
            //параметры
            command.Replace("#MESSAGE_VID", "@MESSAGE_VID" + parameters.Count);
            parameters.Add(new SqlParameter("@MESSAGE_VID" + parameters.Count, this.NotificationId));
        } 
        #endregion
    }
}
