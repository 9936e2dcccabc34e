namespace Order.Common
{
    // The organization and the server role type of the user's role.
    public partial class User
    {
        /// <summary>The ID of the organization (customer) the user's role belongs to.</summary>
        public int CompanyId { get { return GetValue<int>("CompanyId"); } set { SetValue("CompanyId", value); } }

        /// <summary>The type of the user's role on the server in the default scope (null when not known).</summary>
        public SecurityRoleType? RoleServerType { get { return GetValue<SecurityRoleType?>("RoleServerType"); } set { SetValue("RoleServerType", value); } }

        /// <summary>The organization the user acts for in his role.</summary>
        public int ComputeCompanyBasedOnRole()
        {
            return CompanyId;
        }

        /// <summary>The type of the user's role on the server in the scope (only the default scope exists).</summary>
        public SecurityRoleType? GetRoleServerType(ScopeType scope)
        {
            return RoleServerType;
        }
    }
}
