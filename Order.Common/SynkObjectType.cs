/*
 * Provides a serializable lookup entity with an int ID, a Name, a Code and six named static
 * entries, each resolved through GetPregeneratedObject by a fixed id from 1 to 6.
 */
namespace Order.Common
{
	using System;
	using ORM.Engine;
	
	[Serializable]
	public partial class SynkObjectType : BaseObject
	{
		/// <summary>
		/// Ids follow declaration order from 1 to 6, so Аукцион44ФЗ maps to 5 and
		/// Обсуждение_закупок maps to 6.
		/// </summary>
		public static SynkObjectType Аукцион94ФЗ { get { return GetPregeneratedObject<SynkObjectType>(1); } }
		
		public static SynkObjectType Контракт { get { return GetPregeneratedObject<SynkObjectType>(2); } }
		
		public static SynkObjectType Справочная_информация { get { return GetPregeneratedObject<SynkObjectType>(3); } }
		
		public static SynkObjectType Жалоба { get { return GetPregeneratedObject<SynkObjectType>(4); } }
		
		public static SynkObjectType Аукцион44ФЗ { get { return GetPregeneratedObject<SynkObjectType>(5); } }
		
		public static SynkObjectType Обсуждение_закупок { get { return GetPregeneratedObject<SynkObjectType>(6); } }
		
		public static PathsCollection AllBaseAttributes
		{
			get
			{
				// Unlike the other lookups here, this metadata has a third column, Code, typed
				// System.String, and the collection is rebuilt on each read.
				return new PathsCollection(
					new ColumnDescriptionAttribute(string.Empty, "SynkObjectType", "Order.Common.SynkObjectType"),
					new ColumnDescriptionAttribute("ID", "ID", "System.Int32", "SynkObjectType.ID"),
					new ColumnDescriptionAttribute("Name", "Название", "System.String", "SynkObjectType.Name"),
					new ColumnDescriptionAttribute("Code", "Код", "System.String", "SynkObjectType.Code")
				);
			}
		}
		
		public int ID
		{
			get;
			set;
		}
		
		public string Name
		{
			get;
			set;
		}
		
		public string Code
		{
			get;
			set;
		}
	}
}
