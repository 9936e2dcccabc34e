using ORM.Engine;

namespace Order.Common
{
	public partial class CommissionResolutionType
	{
		/// <summary>
		/// The resolution type as an entity reference: Entity.Value&lt;CommissionResolutionType&gt;() gives it typed.
		/// </summary>
		public EntityReference Entity
		{
			get { return new EntityReference(this); }
		}

		/// <summary>
		/// A reference to one entity, read as the entity type asked for.
		/// </summary>
		public sealed class EntityReference
		{
			private readonly BaseObject _entity;

			internal EntityReference(BaseObject entity)
			{
				_entity = entity;
			}

			/// <summary>The entity as T; an entity of another type throws InvalidCastException.</summary>
			public T Value<T>() where T : BaseObject
			{
				return (T)_entity;
			}
		}
	}
}
