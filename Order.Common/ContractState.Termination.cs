using ORM.Engine;

namespace Order.Common
{
	public partial class ContractState
	{
		/// <summary>Действует: the contract is concluded and in force (Контракт заключен).</summary>
		public static ContractState Available { get { return Контракт_заключен; } }

		/// <summary>Исполнен частично: the stored state row of that name (it has no fixed ID among the rows above).</summary>
		public static ContractState CompletedPartly { get { return LoadObject<ContractState>("Name", "Исполнен частично"); } }
	}
}
