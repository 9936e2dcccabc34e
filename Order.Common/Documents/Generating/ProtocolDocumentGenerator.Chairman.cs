using System.Collections.Generic;
using System.Linq;

namespace Order.Common.Documents.Generating
{
	public abstract partial class ProtocolDocumentGenerator
	{
		/// <summary>The chairman's fields, named from the prefix: {prefix}_NAME (short name) and {prefix}_FULL_NAME.</summary>
		protected IEnumerable<Field> GetProtocolChairmanRelatedFields(string prefix)
		{
			return GetCommissionRoleFields(prefix, ReductionDefaults.CommissionRoleChairmanId);
		}

		/// <summary>The deputy chairman's fields, named from the prefix like the chairman's.</summary>
		protected IEnumerable<Field> GetProtocolDeputyChairmanRelatedFields(string prefix)
		{
			return GetCommissionRoleFields(prefix, ReductionDefaults.CommissionRoleDeputyChairmanId);
		}

		/// <summary>
		/// The fields of the first member with the role, as GetSecretaryName reads the secretary; empty without one.
		/// </summary>
		private IEnumerable<Field> GetCommissionRoleFields(string prefix, int roleId)
		{
			return new[]
			{
				new Field(prefix + "_NAME", (baseObject, mswordField) =>
				{
					var member = AllCommissionUsers.FirstOrDefault(user => user.GroupRoleId == roleId);
					return member == null || member.User == null ? string.Empty : member.User.MemberShortName;
				}),
				new Field(prefix + "_FULL_NAME", (baseObject, mswordField) =>
				{
					var member = AllCommissionUsers.FirstOrDefault(user => user.GroupRoleId == roleId);
					return member == null ? string.Empty : member.GetFullName();
				})
			};
		}
	}
}
