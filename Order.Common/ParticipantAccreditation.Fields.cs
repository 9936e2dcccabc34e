using System;
using System.Linq;

namespace Order.Common
{
    // The stored fields behind ParticipantAccreditation's properties, and the message texts and
    // history records of its accept/reject steps.
    public partial class ParticipantAccreditation
    {
        private int _ID;
        private Order.Common.Participant _участник;
        private Order.Common.AccreditationType _тип_аккредитации;
        private Order.Common.CommonState _состояние_аккредитации;
        private System.DateTime _дата_изменения_состояния;
        private System.DateTime _дата_аккредитации;
        private System.Nullable<System.DateTime> _дата_начала;
        private System.Nullable<System.DateTime> _дата_окончания;
        private byte[] _ЭЦП;
        private Order.Common.User _idUser;
        private System.Nullable<int> _OtcAccreditationId;
        private System.Nullable<System.DateTime> _OtcLastChangeDate;

        /// <summary>The request date (column дата_аккредитации).</summary>
        private DateTime дата_аккредитации
        {
            get { return _дата_аккредитации; }
            set { _дата_аккредитации = value; }
        }

        /// <summary>The message code of the request: the ID of its accreditation type (0 when none is set).</summary>
        private int код_сообщения => _тип_аккредитации == null ? 0 : _тип_аккредитации.ID;

        /// <summary>The ID of the participant organization that made the request (0 when none is set).</summary>
        private int idOrganization => _участник == null ? 0 : _участник.ObjectID;

        /// <summary>
        /// The text for the request: the decision wording when the request belongs to an organization,
        /// else the request wording; {0} becomes the accreditation type's name in quotes followed by a
        /// space (nothing when the type is unknown). Other placeholders are left for the caller.
        /// </summary>
        private static string GetMessageTemplate(int messageCode, int organizationId, string decisionTemplate, string requestTemplate)
        {
            var template = organizationId != 0 ? decisionTemplate : requestTemplate;
            var type = messageCode == 0 ? null : GetPregeneratedObject<AccreditationType>(messageCode);
            var name = type == null || string.IsNullOrEmpty(type.Name) ? string.Empty : "\"" + type.Name + "\" ";
            return template.Replace("{0}", name);
        }

        /// <summary>
        /// Writes the decision to the participant's action history: an action of the given result at
        /// the given date by the session's user, with the text and, when given, the reason on a new line.
        /// </summary>
        private ParticipantAction ToHistory(DateTime date, string result, string text, string reason = null)
        {
            var action = new ParticipantAction
            {
                ParticipantParent = _участник,
                Participant = _участник,
                User = Order.Common.User.CurrentUser,
                Type = result,
                Date = date,
                Comment = string.IsNullOrEmpty(reason) ? text : text + Environment.NewLine + reason,
            };
            action.Save();
            return action;
        }
    }
}
