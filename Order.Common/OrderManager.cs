using System.Collections.Generic;
using System.Linq;

namespace Order.Common
{
	/// <summary>
	/// The platforms (ETP) known to the application, each with the OKIDS subsystem it serves, its
	/// site settings and its organizer. The list is filled by the host at start-up.
	/// </summary>
	public static class OrderManager
	{
		public static readonly List<EtpSite> Etps = new List<EtpSite>();

		/// <summary>The platforms of the given subsystems, in the order they were registered.</summary>
		public static List<EtpSite> GetEtpCollectionByOkidsSubsystem(List<int> subsystems)
		{
			lock (Etps)
				return Etps.Where(etp => subsystems.Contains(etp.OkidsSubsystem)).ToList();
		}

		/// <summary>The identity the current thread runs under (its principal's name), or null without one.</summary>
		public static string GetCurrentContextIdentity()
		{
			var identity = System.Threading.Thread.CurrentPrincipal?.Identity;
			return identity != null && identity.IsAuthenticated ? identity.Name : null;
		}
	}

	/// <summary>A platform as OrderManager knows it.</summary>
	public class EtpSite
	{
		public int OkidsSubsystem { get; set; }

		public EtpSiteSettings Settings { get; set; } = new EtpSiteSettings();

		public EtpSiteOrganization Organization { get; set; } = new EtpSiteOrganization();
	}

	public class EtpSiteSettings
	{
		public string SiteName { get; set; }

		public string SiteHref { get; set; }

		public string ManualUrl { get; set; }
	}

	public class EtpSiteOrganization
	{
		public string Name { get; set; }
	}
}
