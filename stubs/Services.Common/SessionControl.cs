// Stands in for the platform's session control: the session of the current caller (none until one is opened).
namespace Services.Common
{
    public class SessionControl
    {
        private static readonly SessionControl _instance = new SessionControl();

        public static SessionControl GetInstance()
        {
            return _instance;
        }

        /// <summary>Identifier of the open session, null when there is none.</summary>
        public string SessionId { get; set; }
    }
}
