namespace Order.Common
{
    /// <summary>
    /// Fixed identifiers of lookup rows the procedures rely on: the roles in a commission (CommissionRole.ID,
    /// compared with CommissionUser.GroupRoleId) and the security role of procedure commission members.
    /// </summary>
    public static class ReductionDefaults
    {
        /// <summary>Председатель комиссии</summary>
        public const int CommissionRoleChairmanId = 1;

        /// <summary>Заместитель председателя комиссии</summary>
        public const int CommissionRoleDeputyChairmanId = 2;

        /// <summary>Секретарь комиссии</summary>
        public const int CommissionRoleSecretaryId = 3;

        /// <summary>The security role held by members of procedure commissions.</summary>
        public const int OrderProcedureCommissionRoleId = 1;
    }
}
