namespace Order.Common
{
	public partial class ContractState
	{
		/// <summary>The state as a one-element array (for calls that take a set of states).</summary>
		public ContractState[] AsArray()
		{
			return new[] { this };
		}
	}
}
