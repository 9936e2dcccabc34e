// Stands in for the data request service's string description: an XML text of named values
// (an element named after the value, or an element carrying the name in a Name attribute or child).
using System;
using System.Linq;
using System.Xml.Linq;

namespace RequestDataRequests
{
    public class EFStringDescription
    {
        private readonly XElement _root;

        public EFStringDescription(string xml)
        {
            _root = string.IsNullOrWhiteSpace(xml) ? new XElement("StringDescription") : XElement.Parse(xml);
        }

        /// <summary>The value named <paramref name="name"/>, or null when the description has none.</summary>
        public string Find(string name)
        {
            if (name == null)
                return null;
            foreach (var element in _root.DescendantsAndSelf())
            {
                if (element.Name.LocalName == name && !element.HasElements)
                    return element.Value;
                var nameAttribute = element.Attributes().FirstOrDefault(a => string.Equals(a.Name.LocalName, "Name", StringComparison.OrdinalIgnoreCase));
                var nameChild = element.Elements().FirstOrDefault(e => string.Equals(e.Name.LocalName, "Name", StringComparison.OrdinalIgnoreCase));
                var key = nameAttribute != null ? nameAttribute.Value : nameChild?.Value;
                if (key == name)
                {
                    var valueChild = element.Elements().FirstOrDefault(e => string.Equals(e.Name.LocalName, "Value", StringComparison.OrdinalIgnoreCase));
                    return valueChild != null ? valueChild.Value : (nameAttribute != null && !element.HasElements ? element.Value : null);
                }
            }
            return null;
        }
    }
}
