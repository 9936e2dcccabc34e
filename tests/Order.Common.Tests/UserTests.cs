/*
 * Saves users and a role link, then checks role-based rights for the current user and the per-bit
 * complaint card rights held in SA and SA2.
 */
using System;
using System.Linq;
using Xunit;

namespace Order.Common.Tests
{
	public class UserTests
	{
		[Fact]
		public void UserRoles_GiveTheRightsAndTheUsersOfARole()
		{
			var role = Role.Рассмотрение_расторжений_контрактов;
			var holder = new User { Name = "Рассматривающий 15", Login = "termination-15" };
			var other = new User { Name = "Без роли 15", Login = "no-role-15" };
			// Both users and the link are saved first, so the role membership and user lookups
			// below can find them.
			holder.Save();
			other.Save();
			new UserRole { User = holder, Role = role }.Save();

			// A new thread guid is set before any current-user check; the first assertion runs
			// before any user is assigned.
			GlobalProcessor.CurrentThreadGuid = Guid.NewGuid().ToString();
			Assert.False(User.Роль_Оператор_ТП());
			GlobalProcessor.CurrentUser = holder;
			Assert.True(User.HasAccessToRequestForContractTermination());
			Assert.False(User.CanAddCustomer());
			Assert.True(holder.IsInRole(role.Name));
			Assert.Same(role, holder.Subject.Roles[role.ID]);
			GlobalProcessor.CurrentUser = other;
			Assert.False(User.HasAccessToRequestForContractTermination());
			// Membership is checked by role name for the holder and by role ID for the other user,
			// so both lookups are exercised.
			Assert.False(other.IsInRole(role.ID));

			var users = User.Пользователи_роли(role.ID);
			Assert.Contains(holder, users);
			Assert.DoesNotContain(other, users);
			Assert.Contains(role.Users.Cast<UserRole>(), link => link.User == holder);
		}

		[Fact]
		public void ComplaintCardRights_AreThreeBitsPerCardKind()
		{
			// SA is 8 + 16 = 24 and SA2 is 4; the assertions tie bits 3 and 4 of SA to reading and
			// writing customer complaints, and bit 2 of SA2 to signing operator complaints.
			var user = new User { SA = (1 << 3) | (1 << 4), SA2 = 1 << 2 };

			Assert.True(user.SA_Право_Чтения(ComplaintCardType.IdЖалоба_заказчика));
			Assert.True(user.SA_Право_Записи(ComplaintCardType.IdЖалоба_заказчика));
			Assert.False(user.SA_Право_Подписи(ComplaintCardType.IdЖалоба_заказчика));
			Assert.False(user.SA_Право_Чтения(ComplaintCardType.IdЖалоба_оператора));
			Assert.True(user.SA2_Право_Подписи(ComplaintCardType.IdЖалоба_оператора));
			// Card kind 99 is expected to give no right, though SA2 has a bit set.
			Assert.False(user.SA2_Право_Подписи(99));
		}
	}
}
