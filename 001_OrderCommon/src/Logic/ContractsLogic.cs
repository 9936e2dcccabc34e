using System.Web.Script.Serialization;
using ORM;
using ORM.Common;
using ORM.Engine;
using ORM.Engine.Fetchers;
using ORM.Engine.Joins;
using ORM.Engine.OrderBy;
using ORM.Engine.Paginations;
using ORM.Exceptions;
using Security.Common;
using Services.Common.Contracts;

using ZENTANO.Common;

namespace Order.Common.Logic
{
    /// <summary>
    /// Every method here carries NoInlining, so each call keeps its own stack frame and shows up by
    /// name in stack traces and profilers.
    /// </summary>
    public static class ContractsLogic
    {
        #region Publication

		/// <summary>
		/// ロット参加者に契約書ひな形を署名し送信する
		/// </summary>
		/// <param name="contractID">契約ID</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string SignAndSendContractTemplateForParticipant(int contractID)
		{
			// The body always returns null, so a caller checking for a non-null message gets none
			// from this path.
			return null;
		}

		/// <summary>
		/// ロット参加者が契約書ひな形に署名する
		/// </summary>
		/// <param name="contractID">契約ID</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string SignContractTemplateForParticipant(int contractID, bool isForDelayPublication = false)
		{
			// The isForDelayPublication flag defaults to false, and the body returns null
			// whichever value is passed.
			return null;
		}

		/// <summary>
		/// 顧客が契約書ひな形を拒否する
		/// </summary>
		/// <param name="contractID">契約ID</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string RejectContractByCustomer(int contractID)
		{
			return null;
		}

		/// <summary>
		/// This takes a reductionCancelContractID rather than a contract ID, so passing a contract
		/// ID here would address a different record.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string DeclareParticipantAsAvoidedSigning(int reductionCancelContractID)
		{
			return null;
		}

		/// <summary>
		/// The body always returns null, whatever the ID.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string DeclareParticipantWithCreditAsAvoidedSigning(int contractID)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string EditDeclaringParticipantAsAvoidedSigning(int contractID)
		{
			return null;
		}

		/// <summary>
		/// The shown body ignores userId and onlyPublishThisOne and always returns null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string CancelContract(int reductionCancelContractID, int userId, bool onlyPublishThisOne)
		{
			return null;
		}

		/// <summary>
		/// Returns nothing, so callers cannot learn from this method whether termination took
		/// effect.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void TerminateContract(int contractId)
		{
		}

		/// <summary>
		/// The body performs no action for any pair of IDs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void PublishReductionParticipantCancelContract(int reductionParticipantCancelContractId, int participantUserId)
		{
		}

		#endregion
	}
}
