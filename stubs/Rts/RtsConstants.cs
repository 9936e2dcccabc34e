// Stands in for the platform's constants (RTS.Web.Utils.RtsConstants): the IDs of the users' roles, each the ID
// of its own Role row in Order.Common/ReferenceRows.txt.
namespace RTS.Web.Utils
{
	public static class RtsConstants
	{
		public const int RoleRegOperator_Id = 36;
		public const int RoleRegCustomer_Id = 37;
		public const int RoleRegCustomerAdmin_Id = 38;
		public const int RoleRegCustomerOffSign_Id = 39;
		public const int RoleRegCustomerOffSignOld_Id = 40;
		public const int RoleRegCustomerFacialStand_Id = 25;
		public const int SupervisoryAuthority_Id = 13;
		public const int RoleLetterProcessingOperator_Id = 6;
		public const int RoleClarificationRequestsOperator_Id = 35;
		public const int SystemErrorProcessingOperator_Id = 14;
		public const int TradeNotificationRecepient_Id = 27;
	}
}
