#pragma warning disable
namespace Order.Common
{
	using System;
	using System.Data;
	using System.Collections.Generic;
	using ORM.Engine;
	using ORM.Common;

	/// <summary>
	/// ОКП
	/// </summary>
	[Serializable]
	public class OKP : BaseObject
	{
		/// <summary>
		/// This hides BaseObject's static CacheTable; static members are not overridden, so code
		/// must name OKP to reach this one.
		/// </summary>
		public static new DataTable CacheTable { get { return null; } }
		
		
		/// <summary>
		/// This hides the base RunCache the same way: the rows of OKP that meet filter, in order, at most top (0: all).
		/// </summary>
		public static new List<BaseObject> RunCache(string filter, string order, int top) {
			return LookupCache.Run(new OKP(), filter, order, top);
		}
		
		/// <summary>
		/// Код
		/// </summary>
		public string Code { get { return Get<string>("Code"); } set { Set("Code", value); } }
		
		/// <summary>
		/// Наименование
		/// </summary>
		public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
		public bool HasChildren { get { return Get<bool>("HasChildren"); } set { Set("HasChildren", value); } }
		public OKP Parent { get { return Get<OKP>("Parent"); } set { Set("Parent", value); } }
		public ORM.Engine.ChildList Children { get { return GetChildList<OKP>("Parent.Children"); } }
	}
}
#pragma warning restore
