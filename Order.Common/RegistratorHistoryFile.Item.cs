using System;

namespace Order.Common
{
	public partial class RegistratorHistoryFile
	{
		/// <summary>
		/// Идентификатор файла в хранилище.
		/// </summary>
		public int FileId { get; set; }

		/// <summary>
		/// Идентификатор документа, к которому относится файл.
		/// </summary>
		public int DocumentId { get; set; }

		/// <summary>
		/// Имя файла.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Внешний идентификатор файла.
		/// </summary>
		public Guid ExternalID { get; set; }
	}
}
