using System;

namespace Order.Common
{
    public partial class DocumentFile
    {
        /// <summary>The file is an HTML page (its name ends in .htm or .html).</summary>
        public bool IsHtml
        {
            get
            {
                var extension = System.IO.Path.GetExtension(FileName ?? string.Empty);
                return string.Equals(extension, ".htm", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(extension, ".html", StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
