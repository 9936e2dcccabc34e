// Stands in for the platform's web helpers (ZENTANO.Notice.Auxiliary.Browser): facts about the browser of the
// current web request.
using System;
using System.Web;

namespace ZENTANO.Notice.Auxiliary
{
	public static class Browser
	{
		/// <summary>The current request comes from Internet Explorer; false outside a web request.</summary>
		public static bool IsIE
		{
			get
			{
				var context = HttpContext.Current;
				if (context == null)
					return false;
				var agent = context.Request.UserAgent ?? string.Empty;
				return agent.IndexOf("MSIE", StringComparison.OrdinalIgnoreCase) >= 0 || agent.IndexOf("Trident/", StringComparison.OrdinalIgnoreCase) >= 0;
			}
		}
	}
}
