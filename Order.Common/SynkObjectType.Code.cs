namespace Order.Common
{
	public partial class SynkObjectType
	{
		/// <summary>
		/// The type's number (its ID), as the registry's index elements carry it.
		/// </summary>
		public static explicit operator int(SynkObjectType type)
		{
			return type.ID;
		}
	}
}
