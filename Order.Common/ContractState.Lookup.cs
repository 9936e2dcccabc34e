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

		// The IDs of the states above by the names the contract logic gives them.
		public const int PublishedProjectId = 57;
		public const int SignedByParticipantId = 58;
		public const int RejectedByParticipantId = 59;
		public const int SignedByCustomerId = 60;
		public const int ConcludedId = 10;
		public const int AnnulledId = 20;
		public const int TerminatedId = 1022;

		/// <summary>The path of a contract's state ID, for conditions on contracts.</summary>
		public static Path GetIdPath()
		{
			return new Path(typeof(ContractState), "ContractState.ID");
		}

		/// <summary>Подписан участником.</summary>
		public static ContractState SignedByParticipant { get { return Подписан_участником; } }

		/// <summary>Отменен.</summary>
		public static ContractState Canceled { get { return Отменен; } }

		public int Id
		{
			get { return ID; }
			set { ID = value; }
		}

		/// <summary>On agreement (in time or late).</summary>
		public bool IsAgreement
		{
			get { return ID == 24 || ID == 26; }
		}
	}
}
