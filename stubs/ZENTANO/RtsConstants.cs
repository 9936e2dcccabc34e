// Stands in for the platform's common constants (ZENTANO.Common.RtsConstants): the same role IDs as RTS.Web.Utils.RtsConstants.
namespace ZENTANO.Common
{
	public static class RtsConstants
	{
		public const int RoleRegOperator_Id = RTS.Web.Utils.RtsConstants.RoleRegOperator_Id;
		public const int RoleRegCustomer_Id = RTS.Web.Utils.RtsConstants.RoleRegCustomer_Id;
		public const int RoleRegCustomerAdmin_Id = RTS.Web.Utils.RtsConstants.RoleRegCustomerAdmin_Id;
		public const int RoleRegCustomerOffSign_Id = RTS.Web.Utils.RtsConstants.RoleRegCustomerOffSign_Id;
		public const int RoleRegCustomerFacialStand_Id = RTS.Web.Utils.RtsConstants.RoleRegCustomerFacialStand_Id;
		public const int SupervisoryAuthority_Id = RTS.Web.Utils.RtsConstants.SupervisoryAuthority_Id;
	}
}
