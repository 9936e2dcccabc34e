using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Order.Common
{
    /// <summary>
    /// Writes an XML document element by element: OpenTag starts an element, CloseCurrentTag ends
    /// the last one opened, the Append methods write text or whole elements into the open one.
    /// Dates are written in the XML Schema form (2024-03-05T14:30:00), numbers in the invariant
    /// culture, booleans as true/false.
    /// </summary>
    public class XmlTools
    {
        private readonly StringBuilder _text = new StringBuilder();
        private readonly Stack<string> _open = new Stack<string>();

        public XmlTools OpenTag(string tagName)
        {
            _text.Append('<').Append(tagName).Append('>');
            _open.Push(tagName);
            return this;
        }

        /// <summary>
        /// Starts an element with attributes, written in the order given (the values escaped).
        /// </summary>
        public XmlTools OpenTag(string tagName, params KeyValuePair<string, string>[] attributes)
        {
            _text.Append('<').Append(tagName);
            foreach (var attribute in attributes)
                _text.Append(' ').Append(attribute.Key).Append("=\"").Append(Escape(attribute.Value)).Append('"');
            _text.Append('>');
            _open.Push(tagName);
            return this;
        }

        /// <summary>
        /// Writes markup as it is (the XML declaration).
        /// </summary>
        internal XmlTools AppendMarkup(string markup)
        {
            _text.Append(markup);
            return this;
        }

        public XmlTools CloseCurrentTag()
        {
            if (_open.Count == 0)
                throw new InvalidOperationException("No element is open");
            _text.Append("</").Append(_open.Pop()).Append('>');
            return this;
        }

        public XmlTools AppendContent(object value)
        {
            _text.Append(Escape(ToText(value)));
            return this;
        }

        /// <summary>
        /// Writes the element unless the value is null or empty text.
        /// </summary>
        public XmlTools AppendIfNotEmpty(string tagName, object value)
        {
            var text = ToText(value);
            if (!string.IsNullOrEmpty(text))
                OpenTag(tagName).AppendContent(text).CloseCurrentTag();
            return this;
        }

        /// <summary>
        /// Writes the element unless the value is null.
        /// </summary>
        public XmlTools AppendIfHasValue(string tagName, object value)
        {
            if (value != null)
                OpenTag(tagName).AppendContent(value).CloseCurrentTag();
            return this;
        }

        /// <summary>
        /// The names of the elements still open, the innermost first.
        /// </summary>
        public IEnumerable<string> OpenTags
        {
            get { return _open; }
        }

        public override string ToString()
        {
            return _text.ToString();
        }

        private static string ToText(object value)
        {
            if (value == null)
                return null;
            if (value is DateTime)
                return XmlConvert.ToString((DateTime)value, "yyyy-MM-ddTHH:mm:ss");
            if (value is bool)
                return (bool)value ? "true" : "false";
            var formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }

        private static string Escape(string text)
        {
            return text == null ? string.Empty : System.Security.SecurityElement.Escape(text);
        }
    }
}
