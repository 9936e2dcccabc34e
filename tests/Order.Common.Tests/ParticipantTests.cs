/*
 * Exercises participant rules on saved objects: role checks scoped to one certificate, the
 * approval and disconnection states that gate the right to apply, accreditation requests reviewed
 * by the session user, and platform accreditation through an account. Each test saves its own
 * participant with a distinct INN for the lookups to match.
 */
using System;
using Stubs.Servers.SignatureValidation;
using Xunit;

namespace Order.Common.Tests
{
	public class ParticipantTests
	{
		/// <summary>
		/// Passes the role to a self-signed certificate, binds that certificate to the participant
		/// and saves it, so CheckRolesMode can answer role questions from it.
		/// </summary>
		private static ParticipantDigitCertificate Certificate(Participant participant, string subject, string role)
		{
			var certificate = ParticipantDigitCertificate.Create(new DigitCertificate(SelfSignedCertificate.Create(subject, role)));
			certificate.Participant = participant;
			certificate.Save();
			return certificate;
		}

		[Fact]
		public void RolesAndPermissions_FollowTheCertificateAndTheState()
		{
			var participant = new Participant { Name = "ООО Участник 14", INN = "7700014001", KPP = "770001001" };
			participant.Save();
			var admin = Certificate(participant, "CN=Администратор 14", CertificateOid.id_eku_participant_admin);
			var signer = Certificate(participant, "CN=Подписант 14", CertificateOid.id_eku_participant_sign);
			var reduction = new Reduction { State = ReductionState.Подача_заявок, RequestEndDate = DateTime.Now.AddDays(-1) };
			string info;

			// Role questions are answered inside a CheckRolesMode scope for one certificate: the
			// admin certificate holds the admin role but not the contract-signing one, and a null
			// role is reported as not held.
			using (new Participant.CheckRolesMode(participant, admin))
			{
				Assert.True(participant.Роль_Администратор_serviceMode());
				Assert.False(participant.Роль_Специалист_с_правом_подписи_контракта_serviceMode());
				Assert.False(participant.IsInRole(null));
				// A participant that has not been sent for review and approved is refused, with
				// the reason returned through the out parameter.
				Assert.False(participant.Разрешено_ли_подавать_заявки_на_участие(out info));
				Assert.Equal("Участник отключен", info);

				// Sending for review, approving and saving, in this order, make the approval the
				// last action and open the right to apply.
				participant.Отправлено_на_рассмотрение();
				participant.Утвержден();
				participant.Save();
				Assert.Equal("Утвержден", participant.GetLastAction().Type);
				Assert.True(participant.Разрешено_ли_подавать_заявки_на_участие(out info));
				// The application deadline passed yesterday, so the lot application is refused;
				// the overload with the extra true argument is expected to allow it anyway.
				Assert.False(participant.Разрешено_ли_подать_заявку_на_участие_в_лоте(reduction, null, out info));
				Assert.Equal("Срок подачи заявок истек", info);
				Assert.True(participant.Разрешено_ли_подать_заявку_на_участие_в_лоте(reduction, null, true, out info));
			}
			// Only the certificate differs from the block above, so this refusal shows that the
			// right to apply also follows the certificate's role.
			using (new Participant.CheckRolesMode(participant, signer))
			{
				Assert.False(participant.Разрешено_ли_подавать_заявки_на_участие(out info));
				Assert.Equal("Нет права подавать заявки на участие", info);
			}
			Assert.False(Participant.Роль_Администратор(participant));

			participant.Отключить("Нарушение регламента");
			participant.Save();
			Assert.Equal("Отключить", participant.GetLastAction().Type);
			Assert.Equal("Нарушение регламента", participant.GetLastAction().Comment);
			// Lookup needs INN and KPP to agree; passing false as the third argument still finds
			// the participant when only the KPP differs.
			Assert.Same(participant, Participant.Найти_по_INNKPP("7700014001", "770001001"));
			Assert.Null(Participant.Найти_по_INNKPP("7700014001", "770002002"));
			Assert.Same(participant, Participant.Найти_по_INNKPP("7700014001", "770002002", false));
		}

		[Fact]
		public void Accreditation_RejectedThenRequestedAgainAndAcceptedByTheSessionUser()
		{
			var participant = new Participant { Name = "ООО Аккредитация 14", INN = "7700014002" };
			participant.Save();
			var type = AccreditationType.Госзаказ;
			var operatorUser = new User { Name = "Оператор аккредитации", Login = "accreditation-operator-14" };
			operatorUser.Save();
			// Actions record the session user, so the thread id and user are set before any
			// accreditation step and the operator is expected on each action.
			GlobalProcessor.CurrentThreadGuid = Guid.NewGuid().ToString();
			GlobalProcessor.CurrentUser = operatorUser;

			var accreditation = participant.AddOrResetAccreditation(type, DateTime.Now);
			Assert.False(participant.CanAccreditate(type));
			accreditation.SendQuery(new byte[] { 1, 2, 3 }, true);
			Assert.Equal(CommonState.На_рассмотрении.ID, accreditation.State.ID);
			Assert.Equal("Заявка на присвоение квалификации \"Госзаказ\" подана.", participant.GetLastAction().Comment);
			accreditation.Reject("Нет документов", true);
			accreditation.Save();
			Assert.Equal(CommonState.Отклонен.ID, participant.GetAccreditationState(type.ID).State.ID);
			Assert.Equal("Решение о присвоении квалификации \"Госзаказ\" отклонено." + Environment.NewLine + "Нет документов", participant.GetLastAction().Comment);
			Assert.Same(operatorUser, participant.GetLastAction().User);
			Assert.False(participant.CheckAccreditationByDate(type.ID, DateTime.Now));

			// After a rejection a new request is allowed, and AddOrResetAccreditation reuses the
			// same object, which the single-item check at the end confirms.
			Assert.True(participant.CanAccreditate(type));
			Assert.Same(accreditation, participant.AddOrResetAccreditation(type, DateTime.Now));
			accreditation.SendQuery(new byte[] { 4, 5, 6 }, true);
			accreditation.Accept(true);
			accreditation.Save();
			Assert.Equal(CommonState.Утвержден.ID, participant.GetAccreditationState(type.ID).State.ID);
			Assert.Equal("Положительно", participant.GetLastAction().Type);
			Assert.Same(operatorUser, participant.GetLastAction().User);
			// The accreditation is dated now, so it holds for tomorrow but not for yesterday; once
			// accepted, a further request is refused.
			Assert.True(participant.CheckAccreditationByDate(type.ID, DateTime.Now.AddDays(1)));
			Assert.False(participant.CheckAccreditationByDate(type.ID, DateTime.Now.AddDays(-1)));
			Assert.True(participant.IsAccreditatedOn94FL);
			Assert.Equal(1, participant.AccreditationFlags);
			Assert.False(participant.CanAccreditate(type));
			Assert.Single(participant.GetAllAccreditations());
		}

		[Fact]
		public void PlatformAccreditation_IsAnEnabledAccountOnThePlatform()
		{
			var participant = new Participant { Name = "ООО Площадка 14", INN = "7700014003", Number = "14-3" };
			participant.Save();
			var etp = Etp.B2BCenter;

			// An enabled account on the platform answers the accreditation question; setting
			// Disable on the returned account turns the answer false without a save.
			Assert.False(participant.Вопрос_Участник_аккредитован_на_площадке(etp.ID));
			var account = participant.Создать_счет(etp.ID);
			Assert.True(participant.Вопрос_Участник_аккредитован_на_площадке(etp.ID));
			account.Disable = true;
			Assert.False(participant.Вопрос_Участник_аккредитован_на_площадке(etp.ID));
		}
	}
}
