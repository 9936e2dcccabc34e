namespace Order.Common
{
	public partial class ContractState
	{
		/// <summary>A contract state is the common state of the same name; null equals only null.</summary>
		public static bool operator ==(ContractState contractState, CommonState commonState)
		{
			if (ReferenceEquals(contractState, null) || ReferenceEquals(commonState, null))
				return ReferenceEquals(contractState, null) && ReferenceEquals(commonState, null);
			return contractState.Name != null && contractState.Name == commonState.Name;
		}

		public static bool operator !=(ContractState contractState, CommonState commonState)
		{
			return !(contractState == commonState);
		}
	}
}
