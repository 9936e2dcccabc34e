using System;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;

using System.Runtime.CompilerServices;
using System.Xml.Serialization;

using RestApiService.Client;
using Entities;

namespace Order.Common 
{
	/// <summary>
	/// Registers a participant with the partner platform: posts its registration data (the
	/// registration_data XML, gzip-compressed) as a multipart form to the partner's registration
	/// address (appSettings "PartnerRegistrationUrl") and reads the registration's id and the
	/// address the participant goes on to from the answer (RetRegistrationData).
	/// </summary>
	public class PartnerParticipantRegistrationHelper
	{
		private RegistrationData _registrationData;
		private int _sessionKey;
		private string _boundary;

		/// <summary>
		/// NoInlining keeps each step in its own stack frame instead of merging it into the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PrepareRegistration(RegistrationData regData, out int id, out string url)
		{
			_registrationData = regData;
			ResetState();
			int key = GetSessionKey();
			ApplySessionKey(key);

			var request = (HttpWebRequest)WebRequest.Create(ConfigurationManager.AppSettings["PartnerRegistrationUrl"]);
			request.Method = "POST";
			request.ContentType = "multipart/form-data; boundary=" + _boundary;
			using (var writer = new BinaryWriter(request.GetRequestStream()))
			{
				WriteInt(writer, "key", "D", _sessionKey);
				WriteString(writer, "domain", _registrationData.Domain);
				WriteBool(writer, "compressed", true);
				WriteHeader(writer);
				writer.Write(GetPayload());
				writer.Write(Encoding.ASCII.GetBytes("\r\n--" + _boundary + "--\r\n"));
			}
			using (var response = request.GetResponse())
			{
				var answer = (RetRegistrationData)new XmlSerializer(typeof(RetRegistrationData)).Deserialize(response.GetResponseStream());
				id = answer.Id;
				url = answer.Url;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetState()
		{
			_sessionKey = 0;
			_boundary = null;
		}
		/// <summary>A new key of this registration's request.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int GetSessionKey() => Guid.NewGuid().GetHashCode() & int.MaxValue;
		/// <summary>The request carries the key, and its form parts are separated by a boundary made of it.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplySessionKey(int key)
		{
			_sessionKey = key;
			_boundary = "----registration" + key.ToString("x8");
		}
		/// <summary>The registration data as XML, gzip-compressed.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private byte[] GetPayload()
		{
			using (var buffer = new MemoryStream())
			{
				using (var zip = new GZipStream(buffer, CompressionMode.Compress))
					new XmlSerializer(typeof(RegistrationData)).Serialize(zip, _registrationData);
				return buffer.ToArray();
			}
		}
		/// <summary>The head of the form part that carries the payload.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteHeader(BinaryWriter writer)
		{
			writer.Write(Encoding.UTF8.GetBytes("--" + _boundary + "\r\n"
				+ "Content-Disposition: form-data; name=\"data\"; filename=\"registration_data.xml.gz\"\r\n"
				+ "Content-Type: application/gzip\r\n\r\n"));
		}
		/// <summary>A text form part.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteString(BinaryWriter writer, string name, string value)
		{
			writer.Write(Encoding.UTF8.GetBytes("--" + _boundary + "\r\n"
				+ "Content-Disposition: form-data; name=\"" + name + "\"\r\n\r\n"
				+ value + "\r\n"));
		}
		/// <summary>A number form part, written in the format text.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteInt(BinaryWriter writer, string name, string text, int value)
		{
			WriteString(writer, name, value.ToString(text, System.Globalization.CultureInfo.InvariantCulture));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteBool(BinaryWriter writer, string name, bool value)
		{
			WriteString(writer, name, value ? "true" : "false");
		}
	}
}
