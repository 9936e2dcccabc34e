using System;
using System.Web;

namespace Order.Common.Authentication
{
  /// <summary>
  /// The logon state of the current session: the authentication section and the participant that
  /// logged on. Kept in the ASP.NET session when there is one, else for the current thread.
  /// </summary>
  [Serializable]
  public class Session
  {
    private const string Key = "Order.Common.Authentication.Session";

    [ThreadStatic]
    private static Session _threadSession;

    public static Session Current
    {
      get
      {
        var httpSession = HttpContext.Current?.Session;
        if (httpSession == null)
          return _threadSession ?? (_threadSession = new Session());
        var session = httpSession[Key] as Session;
        if (session == null)
          httpSession[Key] = session = new Session();
        return session;
      }
    }

    public ConfigurationSection AuthenticationSection { get; set; }

    public Participant Participant { get; set; }

    /// <summary>The logon attempts refused since the last successful one.</summary>
    public int FailedLogonAttempts { get; set; }
  }
}
