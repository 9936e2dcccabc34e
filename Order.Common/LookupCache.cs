using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// Выборка строк справочника для его кэша (RunCache).
	/// </summary>
	internal static class LookupCache
	{
		/// <summary>
		/// Строки справочника lookup, удовлетворяющие условию filter (пустое - все), в порядке order
		/// ("Поле [desc], ..."), не более top (0 - все).
		/// </summary>
		internal static List<BaseObject> Run(BaseObject lookup, string filter, string order, int top)
		{
			IEnumerable<BaseObject> rows = lookup.FindObjects(filter);
			IOrderedEnumerable<BaseObject> ordered = null;
			foreach (string part in (order ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] words = part.Trim().Split(' ');
				string name = words[0];
				bool descending = words.Length > 1 && words[words.Length - 1].Equals("desc", StringComparison.OrdinalIgnoreCase);
				Func<BaseObject, object> key = o => o.GetAttribute(name);
				ordered = ordered == null
					? (descending ? rows.OrderByDescending(key, Comparer<object>.Default) : rows.OrderBy(key, Comparer<object>.Default))
					: (descending ? ordered.ThenByDescending(key, Comparer<object>.Default) : ordered.ThenBy(key, Comparer<object>.Default));
			}
			rows = ordered ?? rows;
			return (top > 0 ? rows.Take(top) : rows).ToList();
		}
	}
}
