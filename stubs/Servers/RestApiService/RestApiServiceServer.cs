// Stand-in for the platform's REST API service: serves the paths of RestApiServiceClient.Urls over HTTP.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestApiService.Client;
using Telsavel.Tender.RestApiService.Models;

namespace Stubs.Servers.RestApiService
{
	/// <summary>
	/// Serves the lists its caller puts into Lists, by path: GET answers the whole list (a GET with
	/// query parameters the list put under the path and its unescaped parameters in the order sent, as
	/// "procedures/states?context=Default&amp;type=1,2"), POST the page that the filter in the body
	/// selects (each set filter field keeps the items whose field of the same name matches: a string as
	/// a part, ignoring case, other values whole). GET procedures/{number}/id answers the procedure of
	/// that number (escaped in the path, so it may hold "/") from Procedures. A request without a valid
	/// authorization string gets 401, an unknown path or procedure number 404.
	/// </summary>
	public class RestApiServiceServer : IDisposable
	{
		private static readonly string[] UserTypes = { "system", "customer", "operator", "participant" };
		private static readonly Regex ProcedureByNumber =
			new Regex("^" + string.Format(RestApiServiceClient.Urls.ProcedureByNumber, "([^/]+)") + "$");

		public readonly Dictionary<string, IEnumerable> Lists = new Dictionary<string, IEnumerable>();
		public readonly List<ProcedureReference> Procedures = new List<ProcedureReference>();

		private readonly HttpListener listener = new HttpListener();

		public RestApiServiceServer(int port)
		{
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public void Dispose()
		{
			listener.Close();
		}

		private void Serve()
		{
			try
			{
				while (true)
					Handle(listener.GetContext());
			}
			catch (HttpListenerException) { }
			catch (ObjectDisposedException) { }
		}

		private void Handle(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			// The path as sent: an escaped "/" inside a segment stays part of it.
			string[] target = request.RawUrl.Split(new[] { '?' }, 2);
			string path = target[0].Trim('/');
			Match number = ProcedureByNumber.Match(path);
			HttpStatusCode status = HttpStatusCode.OK;
			JToken answer = null;
			IEnumerable list;
			try
			{
				if (!IsAuthorized(request.Headers["Authorization"]))
					status = HttpStatusCode.Unauthorized;
				else if (number.Success)
				{
					string procedureNumber = Uri.UnescapeDataString(number.Groups[1].Value);
					ProcedureReference procedure = Procedures.Find(p => p.Number == procedureNumber);
					if (procedure == null)
						status = HttpStatusCode.NotFound;
					else
						answer = JToken.FromObject(procedure);
				}
				else if (!Lists.TryGetValue(request.HttpMethod == "GET" ? path + Query(target) : path, out list))
					status = HttpStatusCode.NotFound;
				else if (request.HttpMethod == "POST")
					answer = Page(list, ReadFilter(request));
				else
					answer = JToken.FromObject(list);
			}
			catch (Exception)
			{
				status = HttpStatusCode.InternalServerError;
				answer = null;
			}
			context.Response.StatusCode = (int)status;
			if (answer != null)
			{
				byte[] body = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
				context.Response.ContentType = "application/json; charset=utf-8";
				context.Response.OutputStream.Write(body, 0, body.Length);
			}
			context.Response.Close();
		}

		/// <summary>"?name=value&amp;..." unescaped, in the order sent; empty without parameters.</summary>
		private static string Query(string[] target)
		{
			if (target.Length < 2 || target[1].Length == 0)
				return "";
			return "?" + string.Join("&", target[1].Split('&').Select(p => Uri.UnescapeDataString(p.Replace('+', ' '))));
		}

		/// <summary>The authorization string is the base64 of "type:login" for a known user type.</summary>
		private static bool IsAuthorized(string authorization)
		{
			try
			{
				string[] parts = Encoding.UTF8.GetString(Convert.FromBase64String(authorization ?? "")).Split(new[] { ':' }, 2);
				return parts.Length == 2 && UserTypes.Contains(parts[0]) && parts[1].Length > 0;
			}
			catch (FormatException)
			{
				return false;
			}
		}

		private static JObject ReadFilter(HttpListenerRequest request)
		{
			using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
			{
				string body = reader.ReadToEnd();
				return body.Length == 0 ? new JObject() : JObject.Parse(body);
			}
		}

		private static JObject Page(IEnumerable list, JObject filter)
		{
			List<JObject> items = list.Cast<object>().Select(JObject.FromObject).Where(item => Matches(item, filter)).ToList();
			int size = (int?)filter["PageSize"] ?? 0;
			int number = (int?)filter["PageNumber"] ?? 1;
			IEnumerable<JObject> page = size > 0 ? items.Skip((number - 1) * size).Take(size) : items;
			return new JObject { { "Items", new JArray(page) }, { "TotalCount", items.Count } };
		}

		private static bool Matches(JObject item, JObject filter)
		{
			foreach (JProperty field in filter.Properties())
			{
				if (field.Name == "PageNumber" || field.Name == "PageSize" || field.Value.Type == JTokenType.Null)
					continue;
				JToken value = item[field.Name];
				bool matches = field.Value.Type == JTokenType.String
					? value != null && value.ToString().IndexOf((string)field.Value, StringComparison.OrdinalIgnoreCase) >= 0
					: JToken.DeepEquals(value, field.Value);
				if (!matches)
					return false;
			}
			return true;
		}
	}
}
