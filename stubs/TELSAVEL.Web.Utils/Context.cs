// Stands in for the web utility library's request context (TELSAVEL.Web.Utils.Context): the items of the current
// HTTP request by name.
using System.Web;

namespace TELSAVEL.Web.Utils
{
	public static class Context
	{
		/// <summary>The item of the current request, or null outside a request or when there is none.</summary>
		public static object GetItem(string name)
		{
			var http = HttpContext.Current;
			return http == null ? null : http.Items[name];
		}
	}
}
