using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// Reads the predefined rows of a lookup entity (types, states) from the store by their fixed ID.
	/// </summary>
	public sealed class EntityInitializer<T> where T : BaseObject
	{
		/// <summary>The stored row of the given ID; null when there is none.</summary>
		public BaseObject InitEntity(int id)
		{
			return BaseObject.LoadObject<T>(id);
		}
	}
}
