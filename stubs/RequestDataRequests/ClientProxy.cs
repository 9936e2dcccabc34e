// Stands in for the data request service client's proxy: the participant on whose behalf the current
// session queries the service.
using System;

namespace RequestDataRequests
{
    public static class ClientProxy
    {
        /// <summary>Participant of the current session (set by the caller that opens the session).</summary>
        public static Guid ParticipantId { get; set; }
    }
}
