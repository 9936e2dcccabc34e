using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// An attached file as the exported documents describe it.
    /// </summary>
    public class AttachmentModel
    {
        public string NumberOf { get; set; }
        public string DescriptionOf { get; set; }
        public string LinkNet { get; set; }
        public string OriginalFileName { get; set; }
        public byte[] Content { get; set; }
    }

    public static class AttachmentModelExtensions
    {
        /// <summary>
        /// The attachment of a stored file: its index, description, link, file name (the Name when
        /// it has no FileName) and content, read from the object's members of those names.
        /// </summary>
        public static AttachmentModel GetAttachmentModel(this BaseObject file)
        {
            if (file == null)
                throw new ArgumentNullException("file");
            var members = PathExpressionExecutor.Instance;
            return new AttachmentModel
            {
                NumberOf = Convert.ToString(members.Member(file, "Index")),
                DescriptionOf = Convert.ToString(members.Member(file, "Description")),
                LinkNet = Convert.ToString(members.Member(file, "Link")),
                OriginalFileName = Convert.ToString(members.Member(file, "FileName") ?? members.Member(file, "Name")),
                Content = members.Member(file, "Content") as byte[]
            };
        }
    }
}
