/*
 * Runs complaint cards through their workflow against the ORM store, with a saved user set as
 * current on GlobalProcessor. Covers how the creation flags choose the card type, and sending,
 * acceptance and closing with answer and decision cards found among saved actions. Also covers
 * child cards of a check notice, notifications and the registry entry's document, expirations with
 * overdue days, the first-part consideration check and per-action notifications.
 */
using System;
using System.Linq;
using ORM.Engine;
using Xunit;

namespace Order.Common.Tests
{
	public class ComplaintTests
	{
		[Fact]
		public void UserComplaint_SentAcceptedAndClosed_WithItsCards()
		{
			var user = SignIn("complaint-user-13");
			var reduction = NewReduction("13-1");

			// With flags false, true, false the card is Жалоба_заказчика, and with true, false,
			// false it is Жалоба_оператора. The owner is the signed-in user and the state starts
			// at Формирование.
			var complaint = Complaint.CreateUserComplaint(reduction, false, true, false);
			Assert.IsType<ComplaintCardType.Жалоба_заказчика>(complaint.CardType);
			Assert.Same(user, complaint.OwnerUser);
			Assert.Same(ComplaintState.Формирование, complaint.State);

			// Sending needs a signature, and these two bytes are enough here. The state is re-read
			// through LoadObject to show it was stored.
			complaint.Signature = new byte[] { 1, 3 };
			complaint.Отправить_на_рассмотрение();
			Assert.Same(ComplaintState.Отправлен, BaseObject.LoadObject<Complaint>(complaint.ID).State);

			// The answer action is saved before acceptance, and Карточка_Ответа_на_жалобу then
			// returns this action of the notification type.
			var answer = NewAction(complaint, ComplaintActionType.Уведомление_о_дате_рассмотрения_жалобы_по_существу);
			complaint.Принят_к_рассмотрению_по_существу();
			Assert.Same(ComplaintState.Принят_к_рассмотрению_по_существу, complaint.State);
			Assert.Same(answer, complaint.Карточка_Ответа_на_жалобу());

			var decision = NewAction(complaint, ComplaintActionType.Решение);
			complaint.Закрыт();
			var loaded = BaseObject.LoadObject<Complaint>(complaint.ID);
			Assert.Same(ComplaintState.Закрыт, loaded.State);
			Assert.Same(decision, loaded.Карточка_Результатов_рассмотрения_жалобы());
			// The reduction has only this complaint, and looking it up by the reduction's ID
			// returns the same instance.
			Assert.Same(complaint, Complaint.GetLastReductionComplaint(reduction.ID));
		}

		[Fact]
		public void UnsignedComplaint_IsNotSent()
		{
			SignIn("complaint-user-13-2");
			var complaint = Complaint.CreateUserComplaint(NewReduction("13-2"), true, false, false);
			Assert.IsType<ComplaintCardType.Жалоба_оператора>(complaint.CardType);

			// Without Signature, sending throws with this message. Assert.Throws requires the
			// thrown type to be exactly Exception, not a subclass.
			var refused = Assert.Throws<Exception>(() => complaint.Отправить_на_рассмотрение());
			Assert.Equal("Требуется подпись перед отправкой", refused.Message);
		}

		[Fact]
		public void CheckNotification_CreatesTheChosenChildCards()
		{
			var notice = new Complaint
			{
				CardType = BaseObject.GetPregeneratedObject<ComplaintCardType>(ComplaintCardType.IdУведомление_о_проведении_проверки),
				Reduction = NewReduction("13-5"),
				ComplainantName = "ООО Заявитель 13-5"
			};
			notice.Save();

			// The false middle flag leaves ComplaintForCustomer empty. The other two flags produce
			// Приказ cards that are children of the notice and copy its complainant name.
			notice.Создать_карточки(true, false, true);

			var loaded = BaseObject.LoadObject<Complaint>(notice.ID);
			Assert.Null(loaded.ComplaintForCustomer);
			foreach (var card in new[] { loaded.ComplaintForOperator, loaded.ComplaintForCommission })
			{
				Assert.Same(ComplaintCardType.Приказ, card.CardType);
				Assert.True(card.IsChild);
				Assert.Same(notice, card.Parent);
				Assert.Equal("ООО Заявитель 13-5", card.ComplainantName);
			}
			// A child card cannot create cards of its own: the call throws.
			Assert.Throws<Exception>(() => loaded.ComplaintForOperator.Создать_карточки(true, true, true));
		}

		[Fact]
		public void Notifications_OnePerType_RegistryNoticeAndMessagesIntoTheEntrysDocument()
		{
			var user = SignIn("complaint-user-13-3");
			var complaint = Complaint.CreateUserComplaint(NewReduction("13-3"), false, false, true);
			var start = new DateTime(2030, 3, 4);
			// Adding an existing type again returns the notification already made rather than a
			// second one, even with a later date.
			var first = complaint.AddNotification(5, start);
			Assert.Same(first, complaint.AddNotification(5, start.AddDays(1)));

			var fas = new SynkFAS { SynkFASRegistryNumber = "РЖ-13-3", EndDate = new DateTime(2030, 4, 1) };
			// The FAS entry's notification gets type 8, the current user and the entry's EndDate
			// as its required date, and it is stored after the type-5 one.
			complaint.AddNotification(fas);
			complaint.Save();
			var notices = BaseObject.LoadObject<Complaint>(complaint.ID).Notifications.Cast<NotificationObject>().ToList();
			Assert.Equal(new int?[] { 5, 8 }, notices.Select(n => n.Type));
			Assert.Same(fas, notices[1].ActionSynkFAS);
			Assert.Same(user, notices[1].User);
			Assert.Equal(fas.EndDate, notices[1].RequiredDate);

			// Messages with the entry's registry number feed its document: number "1" becomes
			// NoticeNumber and number "2" appears in the document's XML.
			complaint.AddNotification(new Message { RegistryNumber = "РЖ-13-3", Number = "1", CreatedDate = start });
			complaint.AddNotification(new Message { RegistryNumber = "РЖ-13-3", Number = "2", CreatedDate = start });
			var entry = SynkFAS.FetchFAS("РЖ-13-3", SynkFASState.IdentSynkFASStateСоздан, null, true);
			Assert.Equal("1", entry.NoticeNumber);
			Assert.Contains("<number>2</number>", entry.SynkFASDoc.SynkFASDocXML.Data);
		}

		[Fact]
		public void Expiration_CreatedForTheSessionUser_CountsOverdueDays()
		{
			var authority = new User { Name = "Контролирующий орган 13", Login = "authority-13" };
			authority.Save();
			// Under a fresh thread GUID and before SignIn, Create returns null; after SignIn it
			// creates and saves the expiration.
			GlobalProcessor.CurrentThreadGuid = Guid.NewGuid().ToString();
			Assert.Null(ComplaintExpiration.Create(new DateTime(2030, 5, 10), 1, authority));

			SignIn("complaint-user-13-4");
			var expiration = ComplaintExpiration.Create(new DateTime(2030, 5, 10), 1, authority);
			Assert.Same(authority, BaseObject.LoadObject<ComplaintExpiration>(expiration.ID).SupervisoryAuthority);
			// InfractorID takes the ID of the same user that is stored as SupervisoryAuthority.
			Assert.Equal(authority.ID, expiration.InfractorID);

			// Moving the violation date to three days past the expiration date, at 09:00, gives 3
			// overdue days.
			expiration.Обновить_срок_нарушения(new DateTime(2030, 5, 13, 9, 0, 0));
			Assert.Equal(3, BaseObject.LoadObject<ComplaintExpiration>(expiration.ID).NumberDaysOverdue);
		}

		[Fact]
		public void ActionNotifications_EachActionListsOnlyItsOwn()
		{
			SignIn("complaint-user-9-5");
			var customer = new Customer { FullName = "Заказчик 9-5" };
			customer.Save();
			var first = new ComplaintAction { Customer = customer, Number = "Ж-9-5-1" };
			var second = new ComplaintAction { Customer = customer, Number = "Ж-9-5-2" };

			// Each action lists only the notification added to it, and that notification's Number
			// comes from the entry's IKZ.
			first.AddNotification(new SynkFAS { IKZ = "ИКЗ-9-5-1" });
			first.Save();
			second.AddNotification(new SynkFAS { IKZ = "ИКЗ-9-5-2" });
			second.Save();

			Assert.Equal("ИКЗ-9-5-1", BaseObject.LoadObject<ComplaintAction>(first.ID).Notifications.Cast<Notification>().Single().Number);
			Assert.Equal("ИКЗ-9-5-2", BaseObject.LoadObject<ComplaintAction>(second.ID).Notifications.Cast<Notification>().Single().Number);
		}

		/// <summary>
		/// Saves a user, starts a new thread GUID and then makes the user current; the complaint
		/// helpers take the owner and the notification user from it.
		/// </summary>
		private static User SignIn(string login)
		{
			var user = new User { Name = "Пользователь " + login, Login = login };
			user.Save();
			GlobalProcessor.CurrentThreadGuid = Guid.NewGuid().ToString();
			GlobalProcessor.CurrentUser = user;
			return user;
		}

		[Fact]
		public void FirstPartConsideration_UnderLaw44_IsHeldOnlyByACandidateWhoseConsentLasts()
		{
			// The outcome turns on the candidate's ReviseFinishDate: a day ahead blocks the start
			// and a day behind allows it.
			var candidate = new OrderParticipant { ParticipationState = new ParticipationState { ClassID = 3 }, ReviseFinishDate = DateTime.Now.AddDays(1) };
			var order = new PurchaseOrder { Purchase = new Purchase { Is_44 = true } };
			order.Participants.Add(candidate);
			var execution = new ComplaintExecution { Order = order };

			Assert.False(execution.IsAllowedToStartFirstPartConsideration);
			candidate.ReviseFinishDate = DateTime.Now.AddDays(-1);
			Assert.True(execution.IsAllowedToStartFirstPartConsideration);
		}

		/// <summary>
		/// Builds a saved reduction with a saved customer and a lot participant. The participant's
		/// name is "ООО Заявитель " plus the given number.
		/// </summary>
		private static Reduction NewReduction(string number)
		{
			var participant = new Participant { Name = "ООО Заявитель " + number };
			participant.Save();
			var customer = new Customer { Name = "Заказчик " + number };
			customer.Save();
			var lotParticipant = new LotParticipant { Participant = participant };
			lotParticipant.Save();
			var reduction = new Reduction { ParticipantHim = lotParticipant, Customer = customer };
			reduction.Save();
			return reduction;
		}

		/// <summary>
		/// Saves an action of the given type on the complaint, so the card lookups by type can find
		/// it.
		/// </summary>
		private static ComplaintAction NewAction(Complaint complaint, ComplaintActionType type)
		{
			var action = new ComplaintAction { Complaint = complaint, Type = type };
			action.Save();
			return action;
		}
	}
}
