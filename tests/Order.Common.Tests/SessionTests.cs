/*
 * Tests that sending a complaint action requires a session user holding the complaint role. The
 * action is refused first with no user on a fresh thread guid, then with a user who lacks the
 * role. After the role is added, the send succeeds, the current user stays the same and one
 * history row is written.
 */
using System;
using System.Linq;
using ORM.Engine;
using Xunit;

namespace Order.Common.Tests
{
	public class SessionTests
	{
		[Fact]
		public void ComplaintAction_Send_ChecksTheSessionUser()
		{
			var complaint = new Complaint();
			complaint.Save();
			var action = new ComplaintAction { Complaint = complaint, Number = "Ж-9-1" };
			action.Save();

			// A new thread guid starts a session with no user, so the send is refused and IsSend
			// stays false.
			GlobalProcessor.CurrentThreadGuid = Guid.NewGuid().ToString();
			var refused = Assert.Throws<UnauthorizedAccessException>(() => action.Отправить(false));
			Assert.StartsWith("No user to perform the operation", refused.Message);
			Assert.False(action.IsSend);

			var user = new User { Name = "Оператор жалоб", Login = "complaint-operator-9" };
			user.Save();
			GlobalProcessor.CurrentUser = user;
			Assert.Throws<UnauthorizedAccessException>(() => action.Отправить(false));
			// The role is loaded by its name and saved for the user before the next send.
			new UserRole { User = user, Role = BaseObject.LoadObject<Role>("Name", "CustomerComplaints_Complaint") }.Save();
			action.Отправить(false);

			Assert.True(action.IsSend);
			Assert.Same(user, GlobalProcessor.CurrentUser);
			// Exactly one history row exists for the complaint, written by the successful send.
			var history = new ComplaintHistory().FindObjects(Criterion.Equal("Complaint", complaint)).Cast<ComplaintHistory>().Single();
			Assert.Equal("Отправка жалобы", history.Comment);
		}
	}
}
