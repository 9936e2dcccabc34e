// Stand-in for the platform's security invoker library (Rts.Service.Security.Invoker): signing an
// element of an XML document, found by its id, for a role, with the nonce the service issued. The
// signature is an enveloped XML-DSig signature made with the invoker's own RSA key.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace Rts.Service.Security.Invoker
{
    public static class XmlSignatureExtensions
    {
        private static readonly RSA _key = RSA.Create();

        /// <summary>The public part of the key the invoker signs with.</summary>
        public static RSAParameters PublicKey
        {
            get { return _key.ExportParameters(false); }
        }

        /// <summary>
        /// Signs the element whose id attribute (Id, ID or id) is <paramref name="id"/>: the element
        /// gets the role attribute and, when <paramref name="includeNonce"/> is set, the nonce
        /// document's root as its last child; the signature is appended to the document root.
        /// Throws when no element has the id.
        /// </summary>
        public static string GetSignedXmlById(string xml, string id, string nonceXml, bool includeNonce, string role)
        {
            XmlDocument document = new XmlDocument();
            document.PreserveWhitespace = true;
            document.LoadXml(xml);

            XmlElement element = FindById(document, id);
            if (element == null)
                throw new ArgumentException("В документе нет элемента с идентификатором " + id + ".", "id");

            element.SetAttribute("role", role);
            if (includeNonce && !string.IsNullOrEmpty(nonceXml))
            {
                XmlDocument nonce = new XmlDocument();
                nonce.LoadXml(nonceXml);
                element.AppendChild(document.ImportNode(nonce.DocumentElement, true));
            }

            SignedXml signedXml = new SignedXmlById(document);
            signedXml.SigningKey = _key;
            Reference reference = new Reference("#" + id);
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signedXml.AddReference(reference);
            KeyInfo keyInfo = new KeyInfo();
            keyInfo.AddClause(new RSAKeyValue(_key));
            signedXml.KeyInfo = keyInfo;
            signedXml.ComputeSignature();
            document.DocumentElement.AppendChild(document.ImportNode(signedXml.GetXml(), true));
            return document.OuterXml;
        }

        private static XmlElement FindById(XmlDocument document, string id)
        {
            return (XmlElement)document.SelectSingleNode(
                string.Format("//*[@Id='{0}' or @ID='{0}' or @id='{0}']", id));
        }

        /// <summary>
        /// Resolves a reference by the id attribute itself: the ids are record numbers, which the
        /// default resolution refuses as they are not XML names.
        /// </summary>
        public class SignedXmlById : SignedXml
        {
            public SignedXmlById(XmlDocument document) : base(document)
            {
            }

            public override XmlElement GetIdElement(XmlDocument document, string idValue)
            {
                return FindById(document, idValue);
            }
        }
    }
}
