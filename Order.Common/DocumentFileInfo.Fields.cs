using System;

namespace Order.Common
{
	/// <summary>
	/// The file's data shown beside it: its number among the attachments of a document. It is read
	/// from the file's attributes after a load (Populate) and written back before a save (Read).
	/// </summary>
	public partial class DocumentFileInfo
	{
		/// <summary>
		/// The number of the file among the document's attachments (from 1); null when not set.
		/// </summary>
		public int? Index { get; set; }

		public void Populate(DocumentFile file)
		{
			var index = file.GetOriginalValue(DocumentFile.BaseFields.Index);
			Index = index == null ? (int?)null : Convert.ToInt32(index);
		}

		public void Read(DocumentFile file)
		{
			file.SetWithoutControl(DocumentFile.BaseFields.Index, Index);
		}
	}
}
