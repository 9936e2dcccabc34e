// Stands in for the platform's constants (RTS.Web.Utils.RtsConstants): the IDs of the users' roles (RoleUser rows).
namespace RTS.Web.Utils
{
	public static class RtsConstants
	{
		public const int RoleRegOperator_Id = 1;
		public const int RoleRegCustomer_Id = 2;
		public const int RoleRegCustomerAdmin_Id = 3;
		public const int RoleRegCustomerOffSign_Id = 4;
		public const int RoleRegCustomerOffSignOld_Id = 5;
		public const int RoleRegCustomerFacialStand_Id = 6;
		public const int SupervisoryAuthority_Id = 7;
		public const int RoleLetterProcessingOperator_Id = 8;
		public const int RoleClarificationRequestsOperator_Id = 9;
		public const int SystemErrorProcessingOperator_Id = 10;
		public const int TradeNotificationRecepient_Id = 11;
	}
}
