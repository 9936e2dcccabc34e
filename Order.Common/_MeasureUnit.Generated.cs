#pragma warning disable
namespace Order.Common
{
	using System;
	using System.Data;
	using System.Collections.Generic;
	using ORM.Engine;
	using ORM.Common;

	/// <summary>
	/// Единицы измерения
	/// </summary>
	[Serializable]
	public class MeasureUnit : BaseObject
	{
		/// <summary>
		/// The new modifier hides BaseObject's static CacheTable, so code typed as BaseObject still
		/// reaches the base member.
		/// </summary>
		public static new DataTable CacheTable { get { return null; } }
		
		
		/// <summary>
		/// This also hides the base static RunCache; static members bind at compile time, so the
		/// call must name MeasureUnit. The rows of the units that meet filter, in order, at most top (0: all).
		/// </summary>
		public static new List<BaseObject> RunCache(string filter, string order, int top) {
			return LookupCache.Run(new MeasureUnit(), filter, order, top);
		}
		
		public static new PathsCollection AllAttributes { get { return null; } }
		
		/// <summary>
		/// Код
		/// </summary>
		public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
		
		/// <summary>
		/// Наименование
		/// </summary>
		public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
		
		/// <summary>
		/// Обозначение
		/// </summary>
		public string Designation { get { return Get<string>("Designation"); } set { Set("Designation", value); } }
		
		/// <summary>
		/// Группа
		/// </summary>
		public MeasureUnitGroup Group { get { return Get<MeasureUnitGroup>("Group"); } set { Set("Group", value); } }
	}
	[Serializable]
	public class MeasureUnitGroup : BaseObject
	{
		/// <summary>
		/// Идентификатор
		/// </summary>
		public Int32 ID { get { return Get<Int32>("ID"); } set { Set("ID", value); } }
		
		/// <summary>
		/// Имя
		/// </summary>
		public String Name { get { return Get<String>("Name"); } set { Set("Name", value); } }
	}
}
#pragma warning restore
