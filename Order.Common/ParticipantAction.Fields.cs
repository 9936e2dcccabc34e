/*
 * Per-instance storage for a participant action: ID, type, comment, date, a user, two Participant
 * references, signature bytes with a check link, and an Etp reference.
 */
using System;

namespace Order.Common
{
    // The stored fields behind ParticipantAction's properties.
    public partial class ParticipantAction
    {
        private int _ID;
        private Order.Common.Participant _ParticipantParent;
        private string _Type;
        private string _Comment;
        private System.DateTime _Date;
        private Order.Common.User _User;
        private Order.Common.Participant _Participant;
        private byte[] _Signature;
        private string _SignatureCheckLink;
        private Order.Common.Etp _ParticipantActionETP;
    }
}
