using System;

namespace Order.Common
{
    public partial class MessageSend
    {
        /// <summary>
        /// Атрибуты получателя письма.
        /// </summary>
        private static readonly string[] _PathsSetOfCurrentClass =
        {
            "ID", "Message", "Name", "EMail", "User", "Customer", "Participant",
            "IsRead", "Date", "IsSendMessage", "IsSendByMail", "IsHidden"
        };
    }
}
