using System;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// Лот закупки: закупка, номер лота, шаблон запроса на разъяснения и комиссия.
	/// </summary>
	public partial class Lot
	{
		/// <summary>Закупка лота.</summary>
		public Purchase Purchase { get; set; }

		/// <summary>Номер лота в закупке.</summary>
		public int IndexNum { get; set; }

		/// <summary>Шаблон печатной формы запроса на разъяснения.</summary>
		public DocumentFile RequestForClarificationDocTemplateFile { get; set; }

		/// <summary>Комиссия лота.</summary>
		public EvalGroup EvalGroup { get; set; }
	}

	/// <summary>
	/// Организация (участник закупки).
	/// </summary>
	[Serializable]
	public class Company : BaseObject
	{
		public int ID { get; set; }

		public string Name { get; set; }

		public string Email { get; set; }
	}
}
