using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Order.Common
{
	public partial class ContractState
	{
		// More IDs of the states above by the names the contract logic gives them.
		public const int FormationId = 4;
		public const int ConclusionId = 60;
		public const int EvadedParticipantId = 62;
		public const int CustomerAmendmentId = 61;
		public const int CustomerClarificationsId = 23;

		// The groups of states the contract logic asks about (IDs as above).
		public static readonly ContractStateSet ParticipantActiveStates = new ContractStateSet(PublishedProjectId, CustomerAmendmentId, CustomerClarificationsId);
		public static readonly ContractStateSet FailureStates = new ContractStateSet(RejectedByParticipantId, EvadedParticipantId, 19);
		public static readonly ContractStateSet CustomerManagerActiveStates = new ContractStateSet(24, 26);
		public static readonly ContractStateSet CustomerConclusionStates = new ContractStateSet(SignedByParticipantId, 18, ConclusionId);
		public static readonly ContractStateSet AgreementsStates = new ContractStateSet(24, 26);
		public static readonly ContractStateSet CustomerAgreementStates = new ContractStateSet(25, 27);
		public static readonly ContractStateSet StatesForTrustingParticipant = new ContractStateSet(21);
		public static readonly ContractStateSet SharedStatesForManyParticipants = new ContractStateSet(5);
		public static readonly ContractStateSet ForParticipantCancelleationStates = new ContractStateSet(17);
		public static readonly ContractStateSet ParticipantCancelContractStates = new ContractStateSet(17, 29);
		public static readonly ContractStateSet ParticipantCancelSignStates = new ContractStateSet(29);
		public static readonly ContractStateSet ParticipantCancelStates = new ContractStateSet(17, 29);
		public static readonly ContractStateSet CanCancelContractForStates = new ContractStateSet(PublishedProjectId, CustomerAmendmentId, CustomerClarificationsId);

		/// <summary>The stored state with the given fixed ID, or null.</summary>
		public static ContractState ByConstIdArch(int constId)
		{
			return Get(constId);
		}

		/// <summary>On conclusion (the customer's turn).</summary>
		public bool IsConclusion
		{
			get { return ID == ConclusionId; }
		}

		/// <summary>Agreed (in time or late).</summary>
		public bool IsApproval
		{
			get { return ID == 25 || ID == 27; }
		}

		public bool IsParticipantActive
		{
			get { return ParticipantActiveStates.Contains(ID); }
		}

		public bool IsCancel
		{
			get { return ParticipantCancelStates.Contains(ID); }
		}
	}

	/// <summary>A group of contract states, by ID.</summary>
	public class ContractStateSet : IEnumerable<int>
	{
		private readonly int[] _ids;

		public ContractStateSet(params int[] ids)
		{
			_ids = ids;
		}

		public bool Contains(int id)
		{
			return _ids.Contains(id);
		}

		public bool Contains(ContractState state)
		{
			return state != null && Contains(state.ID);
		}

		/// <summary>The stored states of the group.</summary>
		public IEnumerable<ContractState> States
		{
			get { return _ids.Select(ContractState.ByConstIdArch).Where(s => s != null); }
		}

		public IEnumerator<int> GetEnumerator()
		{
			return ((IEnumerable<int>)_ids).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public static class ContractStateSetExtensions
	{
		/// <summary>The stored states of the groups, one after another (an absent group adds nothing).</summary>
		public static IEnumerable<ContractState> ConcatorEmptyList(this ContractStateSet first, params ContractStateSet[] others)
		{
			return (first == null ? Enumerable.Empty<ContractState>() : first.States).ConcatorEmptyList(others);
		}

		public static IEnumerable<ContractState> ConcatorEmptyList(this IEnumerable<ContractState> first, params ContractStateSet[] others)
		{
			return others.Where(o => o != null).Aggregate(first ?? Enumerable.Empty<ContractState>(), (all, o) => all.Concat(o.States));
		}
	}
}
