using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	public partial class DigitCertificate
	{
		/// <summary>The XML to sign for the contract: its actions made in the contract's current state.</summary>
		public string GetByContractStateBasedContractSign(Contract contract)
		{
			var state = contract.ContractState;
			var actions = contract.Actions.OfType<ContractAction>()
				.Where(a => state != null && a.ContractState != null && a.ContractState.ID == state.ID)
				.Cast<BaseObject>()
				.ToList();
			return CreateXmlToSignContractAction(contract.ID, actions);
		}
	}
}
