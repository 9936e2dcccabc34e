using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// A user's digital certificate as stored by the platform: the common base of the
	/// participants' and the customers' certificates.
	/// </summary>
	[Serializable]
	public partial class DigitCertificate : BaseObject
	{
		public DigitCertificate()
		{
		}

		/// <summary>A certificate record built from a presented X509 certificate.</summary>
		public DigitCertificate(X509Certificate2 certificate)
		{
			if (certificate == null)
				return;
			IssuerName = certificate.Issuer;
			SerialNumber = certificate.SerialNumber;
			Thumbprint = certificate.Thumbprint;
			ExpirationDate = certificate.NotAfter;
			Issued = certificate.NotBefore;
			RawData = certificate.RawData;
		}

		public int ID
		{
			get { return GetValue<int>("ID"); }
			set { SetValue("ID", value); }
		}

		public string GUID
		{
			get { return GetValue<string>("GUID"); }
			set { SetValue("GUID", value); }
		}

		public string LoginName
		{
			get { return GetValue<string>("LoginName"); }
			set { SetValue("LoginName", value); }
		}

		/// <summary>The code of the organization the certificate's owner works for.</summary>
		public string CompanyCode
		{
			get { return GetValue<string>("CompanyCode"); }
			set { SetValue("CompanyCode", value); }
		}

		public string IssuerName
		{
			get { return GetValue<string>("IssuerName"); }
			set { SetValue("IssuerName", value); }
		}

		public string SerialNumber
		{
			get { return GetValue<string>("SerialNumber"); }
			set { SetValue("SerialNumber", value); }
		}

		public string Thumbprint
		{
			get { return GetValue<string>("Thumbprint"); }
			set { SetValue("Thumbprint", value); }
		}

		public DateTime ExpirationDate
		{
			get { return GetValue<DateTime>("ExpirationDate"); }
			set { SetValue("ExpirationDate", value); }
		}

		public DateTime Issued
		{
			get { return GetValue<DateTime>("Issued"); }
			set { SetValue("Issued", value); }
		}

		/// <summary>The certificate itself (DER).</summary>
		public byte[] RawData
		{
			get { return GetValue<byte[]>("RawData"); }
			set { SetValue("RawData", value); }
		}

		/// <summary>
		/// The object of type <typeparamref name="T"/> this certificate belongs to: the reference held
		/// in the attribute named after the type, else the stored object whose ID the attribute
		/// "&lt;type&gt;ID" holds; null when there is none.
		/// </summary>
		public T LoadOwner<T>() where T : BaseObject
		{
			var name = typeof(T).Name;
			var owner = GetValue(name) as T;
			if (owner != null)
				return owner;
			var id = GetValue<int>(name + "ID");
			return id == 0 ? null : LoadObject<T>(id);
		}

		/// <summary>
		/// The certificate as X509Certificate2 with its private key: the one of this thumbprint in
		/// the current user's or the machine's personal store.
		/// </summary>
		public X509Certificate2 FindCertificateInStore()
		{
			if (string.IsNullOrEmpty(Thumbprint))
				return null;
			foreach (var location in new[] { StoreLocation.CurrentUser, StoreLocation.LocalMachine })
			{
				var store = new X509Store(StoreName.My, location);
				try
				{
					store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
					var found = store.Certificates.Find(X509FindType.FindByThumbprint, Thumbprint, false);
					if (found.Count > 0)
						return found[0];
				}
				catch (System.Security.Cryptography.CryptographicException)
				{
					// the store does not exist here
				}
				finally
				{
					store.Close();
				}
			}
			return null;
		}

		/// <summary>
		/// Signs the text (UTF-8) with this certificate's private key: a detached CMS signature.
		/// Throws when the certificate with its private key is not in the store.
		/// </summary>
		public byte[] SignXmlInString(string xml)
		{
			var certificate = FindCertificateInStore();
			if (certificate == null || !certificate.HasPrivateKey)
				throw new InvalidOperationException("Сертификат " + Thumbprint + " с закрытым ключом не найден");
			var cms = new SignedCms(new ContentInfo(Encoding.UTF8.GetBytes(xml ?? string.Empty)), true);
			cms.ComputeSignature(new CmsSigner(certificate));
			return cms.Encode();
		}

		/// <summary>
		/// The XML that a contract's actions are signed as: the contract's ID and, for each action,
		/// its type and its stored values (references by their ID).
		/// </summary>
		public string CreateXmlToSignContractAction(int contractId, List<BaseObject> actions)
		{
			var root = new XElement("ContractActions", new XAttribute("ContractID", contractId),
				new XAttribute("Signer", Thumbprint ?? string.Empty));
			foreach (var action in actions ?? new List<BaseObject>())
			{
				var element = new XElement(action.GetType().Name);
				foreach (var property in action.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
					.OrderBy(p => p.Name, StringComparer.Ordinal))
				{
					if (property.Name == "Signature" || property.DeclaringType == typeof(BaseObject))
						continue;
					var value = property.GetValue(action);
					var reference = value as BaseObject;
					if (reference != null)
						element.Add(new XElement(property.Name, reference.ObjectID));
					else if (value != null && (value.GetType().IsPrimitive || value is string || value is decimal || value is DateTime || value.GetType().IsEnum))
						element.Add(new XElement(property.Name, value));
				}
				root.Add(element);
			}
			return root.ToString(SaveOptions.DisableFormatting);
		}
	}
}
