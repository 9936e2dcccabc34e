/*
 * Tests two lookups backed by reference rows. The first checks that a user counts as a supervisory
 * authority, and appears among its recipients, only through a saved UserRole of that role. The
 * second checks the prescription text that a complaint execution gives for the pregenerated
 * full-satisfaction reason type.
 */
using System.Collections;
using ORM.Engine;
using Xunit;

namespace Order.Common.Tests
{
	public class ReferenceRowsTests
	{
		[Fact]
		public void SupervisoryAuthorityRole_IsTheRowOfThatRole()
		{
			var authority = new User { Name = "Контролер 23", Login = "authority-23" };
			var notices = new User { Name = "Извещения 23", Login = "notices-23" };
			authority.Save();
			notices.Save();
			// Each user gets a different role, so the check and the recipients list have to tell
			// them apart by role, not merely by the presence of some role.
			new UserRole { User = authority, Role = Role.Контролирующий_орган }.Save();
			new UserRole { User = notices, Role = Role.Извещения }.Save();

			Assert.True(User.Роль_Контролирующий_орган(authority));
			Assert.False(User.Роль_Контролирующий_орган(notices));
			var recipients = User.Получатели_контролирующего_органа();
			Assert.Contains(authority, recipients);
			Assert.DoesNotContain(notices, recipients);
		}

		[Fact]
		public void ReasonTypeOfFullSatisfaction_NamesTheIssuedPrescription()
		{
			// The reason type is the pregenerated row loaded by its constant; the text is read
			// from it through the execution's property.
			var execution = new ComplaintExecution { ReasonType = BaseObject.GetPregeneratedObject<OosReasonType>(OosReasonType.Удовлетворение_требований), CustomParameters = new Hashtable() };

			Assert.Equal("Удовлетворение требований", execution.Вынесенное_предписание);
		}
	}
}
