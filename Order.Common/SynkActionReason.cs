/*
 * Defines a serializable lookup entity derived from BaseObject, with a byte ID, a Name and three
 * named static entries. Each entry is resolved by calling GetPregeneratedObject with a fixed id,
 * and AllBaseAttributes describes the columns.
 */
namespace Order.Common
{
	using System;
	using ORM.Engine;
	
	[Serializable]
	public class SynkActionReason : BaseObject
	{
		/// <summary>
		/// The ids 1, 2 and 3 used by these entries must stay distinct, and each get calls
		/// GetPregeneratedObject again.
		/// </summary>
		public static SynkActionReason Первичная_отправка { get { return GetPregeneratedObject<SynkActionReason>(1); } }
		
		public static SynkActionReason Команда_оператора { get { return GetPregeneratedObject<SynkActionReason>(2); } }
		
		public static SynkActionReason Программная_ошибка { get { return GetPregeneratedObject<SynkActionReason>(3); } }
		
		public static PathsCollection AllBaseAttributes
		{
			get
			{
				// Builds a new collection on each read, and its ID entry declares System.Byte to
				// match the byte property below.
				return new PathsCollection(
					new ColumnDescriptionAttribute(string.Empty, "SynkActionReason", "Order.Common.SynkActionReason"),
					new ColumnDescriptionAttribute("ID", "ID", "System.Byte", "SynkActionReason.ID"),
					new ColumnDescriptionAttribute("Name", "Наименование", "System.String", "SynkActionReason.Name")
				);
			}
		}
		
		public byte ID
		{
			get;
			set;
		}
		
		public string Name
		{
			get;
			set;
		}
	}
}
