using ORM.Engine.Belonging;
using ORM.Engine.Fetchers;
using ORM.Engine.Filters;
using ORM.Exceptions;

using ZENTANO.Common;
using Security.Common;
using Services.Common;
using Services.Common.Model;
using ORM;
using ORM.Engine;
using ORM.Engine.OrderBy;
using Services.CustomerEds.Common.Contracts;
using Services.CustomerEds.Common.Model;
using SignatureValidationService.Contract.Interfaces;
using SignatureValidationService.Contract.Model;
using Order.Common.Logic;

namespace Order.Common.Logic
{
	/// <summary>
	/// The Can.../Check... methods report through an out errorMessage, while the Publish... methods
	/// return a string.
	/// </summary>
	public static class ReductionProtocolsLogic
	{
		/// <summary>
		/// Other assemblies copy this public const into their own code when they compile, so after
		/// changing it they must be rebuilt to see the new value.
		/// </summary>
		public const int CountDaysFromDatePublicationDeadlineExpires = 13;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool CanPublishProtocolQuery(int reductionProtocolID, out string errorMessage)
		{
			// errorMessage is null when the result is true, so callers can treat null as meaning
			// no error.
			errorMessage = null;
			return true;
		}

		/// <summary>
		/// The body returns null for any protocol and file ID.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string PublishProtocolQuery(int reductionProtocolID, int documentFileID)
		{
			return null;
		}

		/// <summary>
		/// Always reports success with no message, so any protocol ID passes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool CheckProtocolResultLotParticipants(int reductionProtocolID, out string errorMessage)
		{
			errorMessage = null;
			return true;
		}

		/// <summary>
		/// Always passes, with a null errorMessage.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool CheckSingleRequestProtocolLotParticipants(int reductionProtocolID, out string errorMessage)
		{
			errorMessage = null;
			return true;
		}

		/// <summary>
		/// Always returns true, so publication of a single-request protocol is never blocked here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool CanPublishSingleRequestProtocol(int reductionProtocolID, out string errorMessage)
		{
			errorMessage = null;
			return true;
		}

		/// <summary>
		/// Returns null for every input.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string PublishSingleRequestProtocol(int reductionProtocolID, int documentFileID)
		{
			return null;
		}

		/// <summary>
		/// Always returns true with no message.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool CanPublishProtocolResult(int reductionProtocolID, out string errorMessage)
		{
			errorMessage = null;
			return true;
		}

		/// <summary>
		/// Returns null for any protocol and document file.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string PublishProtocolResult(int reductionProtocolID, int documentFileID)
		{
			return null;
		}

		/// <summary>
		/// Source and destination are separate IDs, so the order of the arguments decides which
		/// protocol is read and which is written. The body returns null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string SynchronizeDelayedPublicationProtocolCopy(int sourceReductionProtocolID, int destinationReductionProtocolID)
		{
			return null;
		}

		/// <summary>
		/// This returns a string, not a number, and the body returns null for every count and law.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string GetDaysNumberForSendingContractToOperator(int allowedRequestsCount, FederalLaw federalLaw)
		{
			return null;
		}
	}
}
