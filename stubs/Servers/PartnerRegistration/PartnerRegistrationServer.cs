// Stand-in for the partner platform's registration service: takes a participant's registration over HTTP (a
// multipart form whose "data" part is the registration_data XML, gzip-compressed when "compressed" is true)
// and answers the registration's id and the address where the participant goes on, as registration_data XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace Stubs.Servers.PartnerRegistration
{
	public class PartnerRegistrationServer : IDisposable
	{
		/// <summary>A registration as received: its id, its text form fields and its XML.</summary>
		public class Registration
		{
			public int Id { get; set; }
			public Dictionary<string, string> Fields { get; set; }
			public XDocument Data { get; set; }
		}

		private static readonly Encoding Bytes = Encoding.GetEncoding("ISO-8859-1");

		private readonly List<Registration> registrations = new List<Registration>();
		private readonly HttpListener listener = new HttpListener();
		private readonly string address;

		/// <summary>Listens at the address (http://127.0.0.1:port/path/).</summary>
		public PartnerRegistrationServer(string address)
		{
			this.address = address;
			listener.Prefixes.Add(address);
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		/// <summary>The registration of the id; null when there is none.</summary>
		public Registration Find(int id)
		{
			lock (registrations)
				return registrations.Find(r => r.Id == id);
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
			try
			{
				Registration registration = Read(context.Request);
				lock (registrations)
				{
					registration.Id = registrations.Count + 1;
					registrations.Add(registration);
				}
				byte[] body = Encoding.UTF8.GetBytes(new XElement("registration_data",
					new XElement("date", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss")),
					new XElement("id", registration.Id),
					new XElement("url", address + "continue?id=" + registration.Id)).ToString());
				context.Response.ContentType = "text/xml; charset=utf-8";
				context.Response.OutputStream.Write(body, 0, body.Length);
			}
			catch (Exception)
			{
				context.Response.StatusCode = (int)HttpStatusCode.BadRequest;
			}
			context.Response.Close();
		}

		/// <summary>The form's parts by name: the text fields, and the data part as XML.</summary>
		private static Registration Read(HttpListenerRequest request)
		{
			string boundary = Regex.Match(request.ContentType ?? "", "boundary=(.+)$").Groups[1].Value;
			string body;
			using (var reader = new StreamReader(request.InputStream, Bytes))
				body = reader.ReadToEnd();
			var fields = new Dictionary<string, string>();
			byte[] data = null;
			foreach (string part in body.Split(new[] { "--" + boundary }, StringSplitOptions.None))
			{
				int head = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
				Match name = Regex.Match(part, "name=\"([^\"]+)\"");
				if (head < 0 || !name.Success)
					continue;
				byte[] content = Bytes.GetBytes(part.Substring(head + 4, part.Length - head - 6));
				if (name.Groups[1].Value == "data")
					data = content;
				else
					fields[name.Groups[1].Value] = Encoding.UTF8.GetString(content);
			}
			Stream xml = new MemoryStream(data);
			string compressed;
			if (fields.TryGetValue("compressed", out compressed) && compressed == "true")
				xml = new GZipStream(xml, CompressionMode.Decompress);
			return new Registration { Fields = fields, Data = XDocument.Load(xml) };
		}
	}
}
