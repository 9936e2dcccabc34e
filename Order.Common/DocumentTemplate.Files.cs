using System;
using System.IO;

namespace Order.Common
{
    public partial class DocumentTemplate
    {
        /// <summary>
        /// The name of a document made from the template (its Name), a file name relative to the
        /// working folder.
        /// </summary>
        public string Title
        {
            get { return Name; }
        }

        /// <summary>
        /// A file holding the template's content (TemplateFile), written to the temporary folder
        /// on each read with the template file's extension; null when there is no template file.
        /// </summary>
        public string File
        {
            get
            {
                if (TemplateFile == null)
                    return null;
                var extension = System.IO.Path.GetExtension(TemplateFile.FileName ?? string.Empty);
                var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "template_" + ID + "_" + Guid.NewGuid().ToString("N") + extension);
                System.IO.File.WriteAllBytes(path, TemplateFile.Content ?? new byte[0]);
                return path;
            }
        }
    }
}
