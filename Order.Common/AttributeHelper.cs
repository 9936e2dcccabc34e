using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// Comparisons of attribute path sets.
	/// </summary>
	public static class AttributeHelper
	{
		/// <summary>
		/// True when both sets name the same attributes at their top level (order and the paths
		/// loaded under each attribute do not matter); two missing sets are the same, a missing and a
		/// given one are not.
		/// </summary>
		public static bool CompareAttributeAliasesShallow(PathsCollection first, PathsCollection second)
		{
			if (first == null || second == null)
				return first == null && second == null;
			return new HashSet<string>(first.Select(p => p.Name)).SetEquals(second.Select(p => p.Name));
		}
	}
}
