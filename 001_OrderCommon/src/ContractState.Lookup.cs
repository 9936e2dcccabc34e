using ORM.Engine;

namespace Order.Common
{
	public partial class ContractState
	{
		/// <summary>The stored state row with the ID, or null.</summary>
		private static ContractState Get(int id)
		{
			return LoadObject<ContractState>(id);
		}
	}
}
