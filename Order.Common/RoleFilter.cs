/*
 * Bit flags for organisation roles, combined with | so that one value can filter by several roles.
 */
using System;

namespace Order.Common
{
    [Flags]
    public enum RoleFilter
    {
        Customer = 0x01,
        AuthorizedAgency = 0x02,
        AuthorizedInstitution = 0x04,
        SpecializedOrg = 0x08,
        CarryingOutCustomerAuthority = 0x010,
        /// <summary>
        /// 0x1F, all five role bits.
        /// </summary>
        Any = Customer | AuthorizedAgency | AuthorizedInstitution | SpecializedOrg | CarryingOutCustomerAuthority,
        /// <summary>
        /// 0x16, leaving out Customer and SpecializedOrg.
        /// </summary>
        AnyAuthorized = AuthorizedAgency | AuthorizedInstitution | CarryingOutCustomerAuthority
    }
}
