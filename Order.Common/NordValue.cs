using System;
using System.Xml;

namespace Order.Common
{
    /// <summary>
    /// An XML value kept in a registry record (the document of a registry entry): the parsed document and
    /// its text.
    /// </summary>
    [Serializable]
    public class NordValue
    {
        [NonSerialized]
        private XmlDocument _value;
        private string _data;

        public NordValue(string xml)
        {
            _data = xml ?? string.Empty;
        }

        /// <summary>The parsed document (empty when the text is empty).</summary>
        public XmlDocument Value
        {
            get
            {
                if (_value == null)
                {
                    _value = new XmlDocument();
                    if (_data.Length > 0)
                        _value.LoadXml(_data);
                }
                return _value;
            }
        }

        /// <summary>The XML text, with the changes made through Value.</summary>
        public string Data
        {
            get { return _value == null ? _data : _value.OuterXml; }
        }
    }

    /// <summary>Building the registry documents node by node.</summary>
    public static class NordXmlExtensions
    {
        /// <summary>
        /// The first element of the name in the document (the root itself when it has the name); made under
        /// the root, or as the root, when there is none.
        /// </summary>
        public static XmlNode GenerateByName(this XmlDocument document, string name)
        {
            var root = document.DocumentElement;
            if (root == null)
                return document.AppendChild(document.CreateElement(name));
            if (root.Name == name)
                return root;
            var found = root.GetElementsByTagName(name);
            if (found.Count > 0)
                return found[0];
            return root.AppendChild(document.CreateElement(name));
        }

        /// <summary>Adds a child element with the text; returns the child.</summary>
        public static XmlNode AppendTextChild(this XmlNode node, string name, string text)
        {
            var document = node as XmlDocument ?? node.OwnerDocument;
            var child = document.CreateElement(name);
            child.InnerText = text ?? string.Empty;
            return node.AppendChild(child);
        }
    }
}
