// Stands in for the web utilities library's XML extension methods: an XML document as text, an element as
// a document.
using System;
using System.Xml.Linq;

namespace RTS.Web.Utils.Extensions
{
    public static class XmlExtensions
    {
        /// <summary>The document as text, its declaration (if any) on the first line.</summary>
        public static string GetString(this XDocument document)
        {
            return document.Declaration != null
                ? document.Declaration + Environment.NewLine + document
                : document.ToString();
        }

        /// <summary>A document whose root is the element.</summary>
        public static XDocument ToXDocument(this XElement element)
        {
            return new XDocument(element);
        }
    }
}
