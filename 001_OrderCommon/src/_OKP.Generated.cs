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
		/// This hides the base RunCache the same way.
		/// </summary>
		public static new List<BaseObject> RunCache(string filter, string order, int top) {
			return null;
		}
		
		/// <summary>
		/// Код
		/// </summary>
		public string Code { get { return null; } set { } }
		
		/// <summary>
		/// Наименование
		/// </summary>
		public string Name { get { return null; } set { } }
		public bool HasChildren { get { return true; } set { } }
		public OKP Parent { get { return null; } set { } }
		public ORM.Engine.ChildList Children { get { return null; } }
	}
}
#pragma warning restore
