// Stands in for the site configuration's settings type (RTS.Web.Utils.RtsConfig.ConfigSettings), named in a using
// alias only; nothing of it is called yet.
namespace RTS.Web.Utils.RtsConfig
{
	public class ConfigSettings { }
}
