using System;
using System.Reflection;
using ORM.Engine;

namespace Order.Common.Extensions
{
	/// <summary>Building the path sets of the entities.</summary>
	public static class PathsCollectionExtensions
	{
		/// <summary>
		/// Adds the reference to T (the path named after the type), with T's base attributes loaded
		/// under it, and returns the collection.
		/// </summary>
		public static PathsCollection Инициализировать<T>(this PathsCollection paths) where T : BaseObject
		{
			paths.AddPath(new Path(typeof(T).Name), BaseAttributesOf(typeof(T)));
			return paths;
		}

		public static PathsCollection Инициализировать<T1, T2>(this PathsCollection paths)
			where T1 : BaseObject
			where T2 : BaseObject
		{
			return paths.Инициализировать<T1>().Инициализировать<T2>();
		}

		/// <summary>The type's static AllBaseAttributes (the nearest declaration), or none.</summary>
		private static PathsCollection BaseAttributesOf(Type type)
		{
			var property = type.GetProperty("AllBaseAttributes",
				BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy | BindingFlags.DeclaredOnly)
				?? type.GetProperty("AllBaseAttributes", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
			return property?.GetValue(null) as PathsCollection ?? new PathsCollection();
		}
	}
}
