// Stand-in for the platform's signature validation service: ISignatureValidationService over WCF on 127.0.0.1.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.Xml;
using System.ServiceModel;
using System.Text;
using System.Xml;
using SignatureValidationService.Contract;

namespace Stubs.Servers.SignatureValidation
{
	/// <summary>
	/// Checks CMS signatures with SignedCms and XML signatures with SignedXml; the signer's certificate is
	/// checked by its signature only, not by a chain. A failed check comes to the client as a fault with its
	/// message. A signature given as a string is base64, data given as a string is UTF-8 text, an XML signature
	/// is the signed document. Files are read from the folder given to the server, by their guid (or path).
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
	public class SignatureValidationServer : ISignatureValidationService, IDisposable
	{
		private readonly string filesFolder;
		private readonly ServiceHost host;

		public SignatureValidationServer(int port, string filesFolder)
		{
			this.filesFolder = filesFolder;
			Address = "http://127.0.0.1:" + port + "/SignatureValidationService";
			host = new ServiceHost(this);
			host.AddServiceEndpoint(typeof(ISignatureValidationService), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, Address);
			host.Open();
		}

		public string Address { get; private set; }

		public void Dispose()
		{
			host.Close();
		}

		public ValidationResult TryVerifyAttachedSignature(object signature)
		{
			return Try(() => Check(null, signature));
		}

		public ValidationResult TryVerifyDetachedSignature(object data, object signature)
		{
			return Try(() => Check(Data(data), signature));
		}

		public void VerifyAttachedSignature(object signature)
		{
			Check(null, signature);
		}

		public void VerifyDetachedSignature(object data, object signature)
		{
			Check(Data(data), signature);
		}

		public void VerifyXmlSignature(object signature)
		{
			CheckXml(signature);
		}

		public void VerifyFileSignature(string guid)
		{
			Check(null, ReadFile(guid));
		}

		public void VerifyFileDetachedSignature(string guid, object signature)
		{
			Check(ReadFile(guid), signature);
		}

		public ValidationResult TryVerifyFileDetachedSignature(string guid, object signature)
		{
			return Try(() => Check(ReadFile(guid), signature));
		}

		public byte[] ExtractCertificate(object signature)
		{
			return Decode(null, signature).SignerInfos[0].Certificate.RawData;
		}

		public byte[] ExtractMessage(object signature)
		{
			return Decode(null, signature).ContentInfo.Content;
		}

		public string ExtractMessageString(object signature)
		{
			return Encoding.UTF8.GetString(ExtractMessage(signature));
		}

		public SignatureInfo VerifySignature(object data, object signature)
		{
			return Info(data == null ? null : Data(data), signature);
		}

		public SignatureInfo VerifyFileSignatureExt(string guid, string signaturePath)
		{
			return Info(ReadFile(guid), ReadFile(signaturePath));
		}

		private static SignatureInfo Info(byte[] data, object signature)
		{
			var info = new SignatureInfo { Attached = data == null };
			try
			{
				var cms = Decode(data, signature);
				var signer = cms.SignerInfos[0];
				info.Certificate = signer.Certificate.RawData;
				info.Content = cms.ContentInfo.Content;
				info.ContentLength = info.Content.LongLength;
				foreach (var attribute in signer.SignedAttributes)
					if (attribute.Values[0] is Pkcs9SigningTime time)
					{
						info.Date = time.SigningTime;
						info.DateIsPresent = true;
					}
				cms.CheckSignature(true);
				info.Valid = true;
			}
			catch (Exception e)
			{
				info.ErrorMessage = e.Message;
			}
			return info;
		}

		/// <summary>data is null for an attached signature</summary>
		private static SignedCms Decode(byte[] data, object signature)
		{
			var cms = data == null ? new SignedCms() : new SignedCms(new ContentInfo(data), true);
			var text = signature as string;
			cms.Decode(text != null ? Convert.FromBase64String(text) : (byte[])signature);
			return cms;
		}

		private static SignedCms Check(byte[] data, object signature)
		{
			var cms = Decode(data, signature);
			cms.CheckSignature(true);
			return cms;
		}

		private static SignedXml CheckXml(object signature)
		{
			var document = new XmlDocument { PreserveWhitespace = true };
			var text = signature as string;
			if (text != null)
				document.LoadXml(text);
			else
				document.Load(new MemoryStream((byte[])signature));
			var xml = new SignedXml(document);
			xml.LoadXml((XmlElement)document.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
			if (!xml.CheckSignature())
				throw new CryptographicException("The XML signature is not valid.");
			return xml;
		}

		private static byte[] Data(object data)
		{
			var text = data as string;
			return text != null ? Encoding.UTF8.GetBytes(text) : (byte[])data;
		}

		private byte[] ReadFile(string name)
		{
			return File.ReadAllBytes(Path.Combine(filesFolder, name));
		}

		private static ValidationResult Try(Func<object> check)
		{
			try
			{
				check();
				return new ValidationResult { Valid = true };
			}
			catch (Exception e)
			{
				return new ValidationResult { ErrorMessage = e.Message };
			}
		}
	}
}
