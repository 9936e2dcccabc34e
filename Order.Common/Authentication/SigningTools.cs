using System.Configuration;

namespace Order.Common.Authentication
{
  /// <summary>
  /// The requirements that a signature certificate must meet to be used.
  /// </summary>
  public static class SigningTools
  {
    /// <summary>
    /// The version of the certificate requirements now in force (appSettings
    /// "SigningTools.CurrentCertVerInfo"; 0 when not set).
    /// </summary>
    public static int CurrentCertVerInfo
    {
      get
      {
        int value;
        return int.TryParse(ConfigurationManager.AppSettings["SigningTools.CurrentCertVerInfo"], out value) ? value : 0;
      }
    }
  }
}
