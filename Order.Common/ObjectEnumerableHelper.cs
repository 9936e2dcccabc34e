using System.Collections;

namespace Order.Common
{
	/// <summary>
	/// Helpers over the untyped object collections that lookups return.
	/// </summary>
	public static class ObjectEnumerableHelper
	{
		/// <summary>The first object of the collection; null when it is empty or null.</summary>
		public static object FirstOrDefault(IEnumerable collection)
		{
			if (collection == null)
				return null;
			foreach (var item in collection)
				return item;
			return null;
		}
	}
}
