using System;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// One attribute of an entity in its Attributes list: the attribute's path and, for a reference,
	/// the base attributes of the referenced entity loaded under it.
	/// </summary>
	[Serializable]
	public class PathCharacteristic : PropertyPath
	{
		[NonSerialized]
		private readonly Func<PathsCollection> _referenced;

		public PathCharacteristic(string name) : base(name)
		{
		}

		public PathCharacteristic(string name, Func<PathsCollection> referencedBaseAttributes) : base(name)
		{
			_referenced = referencedBaseAttributes;
		}

		/// <summary>The condition "this attribute equals the value".</summary>
		public Criterion EqualTo(object value)
		{
			return Criterion.Create(Name, value);
		}

		/// <summary>This attribute with the referenced entity's base attributes under it (just the attribute for a plain value).</summary>
		public PathsCollection AllBaseAttributes
		{
			get
			{
				var paths = new PathsCollection();
				return _referenced == null ? paths.AddPath(this) : paths.AddPath(new Path(Name), _referenced());
			}
		}
	}
}
