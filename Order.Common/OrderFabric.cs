namespace Order.Common
{
	/// <summary>
	/// Creates the domain objects that are built the same way wherever they are made.
	/// </summary>
	public static class OrderFabric
	{
		/// <summary>A new, unsaved message.</summary>
		public static Message CreateMessage()
		{
			return new Message();
		}
	}
}
