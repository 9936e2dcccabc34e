using System;

namespace Order.Common
{
	/// <summary>
	/// The fixed identifier of an entity type, kept when the class is renamed.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class UidAttribute : Attribute
	{
		public UidAttribute(string uid)
		{
			Uid = new Guid(uid);
		}

		public Guid Uid { get; private set; }
	}
}
