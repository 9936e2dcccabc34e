/*
 * Provides a serializable lookup entity with an int ID, a Name and six named static entries. Each
 * entry is resolved by calling GetPregeneratedObject with a fixed id from 1 to 6, and
 * SynkFAS.State is typed as this class.
 */
namespace Order.Common
{
	using System;
	using ORM.Engine;
	
	[Serializable]
	public partial class SynkFASState : BaseObject
	{
		/// <summary>
		/// The ids run from 1 to 6 in declaration order, and each get makes a new call instead of
		/// caching a value here.
		/// </summary>
		public static SynkFASState Ожидает_импорта { get { return GetPregeneratedObject<SynkFASState>(1); } }
		
		public static SynkFASState Импортирован { get { return GetPregeneratedObject<SynkFASState>(2); } }
		
		public static SynkFASState Ошибка_импорта { get { return GetPregeneratedObject<SynkFASState>(3); } }
		
		public static SynkFASState Ожидает_экспорта { get { return GetPregeneratedObject<SynkFASState>(4); } }
		
		public static SynkFASState Экспортирован { get { return GetPregeneratedObject<SynkFASState>(5); } }
		
		public static SynkFASState Ошибка_экспорта { get { return GetPregeneratedObject<SynkFASState>(6); } }
		
		public static PathsCollection AllBaseAttributes
		{
			get
			{
				return new PathsCollection(
					new ColumnDescriptionAttribute(string.Empty, "SynkFASState", "Order.Common.SynkFASState"),
					new ColumnDescriptionAttribute("ID", "ID", "System.Int32", "SynkFASState.ID"),
					new ColumnDescriptionAttribute("Name", "Наименование", "System.String", "SynkFASState.Name")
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
	}
}
