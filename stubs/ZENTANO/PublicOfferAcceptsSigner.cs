// Stands in for the platform's builder of notification outlines (ZENTANO.Common.PublicOfferAcceptsSigner): the XML
// that names the event and the object a notification is about.
using System.Security;

namespace ZENTANO.Common
{
	public static class PublicOfferAcceptsSigner
	{
		/// <summary>The outline of the notice that the actions on a request for contract termination were rejected.</summary>
		public static string RequestForContractTerminationActionsRejected(string requestId)
		{
			return "<Notification Event=\"RequestForContractTerminationActionsRejected\"><RequestId>"
				+ SecurityElement.Escape(requestId ?? string.Empty) + "</RequestId></Notification>";
		}
	}
}
