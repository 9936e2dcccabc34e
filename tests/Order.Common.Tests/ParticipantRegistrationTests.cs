/*
 * Tests the participant entity and the data tied to it. It covers number generation, one account
 * per platform, INN/KPP and name uniqueness, export fragments, the registration form, and lookup
 * of a non-resident by UNP. It also covers required documents for lot participation, payment
 * requisites, rejections under second parts, unread letters and the email check, interests in
 * goods, regions and price, and the print form with partners and subdomain. Helpers at the end
 * save procedures, participant files, and the chain of records behind one rejection.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ORM.Engine;
using Stubs.Servers.SignatureValidation;
using Xunit;

namespace Order.Common.Tests
{
	public class ParticipantRegistrationTests
	{
		[Fact]
		public void Registration_NumbersTheParticipantMakesItsAccountsAndRefusesAnothersInnKppAndNames()
		{
			var participant = new Participant { Name = "ООО Регистрация 26", FullName = "Общество Регистрация 26", INN = "7700026001", KPP = "770001001", ParticipantType = ParticipantType.ЮЛ };
			// GenerateNumber gives the current year, a dash and a sequence. The next participant's
			// sequence is one higher even though it was never saved.
			participant.GenerateNumber();
			participant.Save();
			var next = new Participant { Name = "ООО Регистрация 26-2", INN = "7700026002" };
			next.GenerateNumber();
			Assert.StartsWith(DateTime.Now.Year + "-", participant.Number);
			Assert.Equal(int.Parse(participant.Number.Split('-')[1]) + 1, int.Parse(next.Number.Split('-')[1]));

			// The platform list is read before accounts exist. Calling account creation twice
			// still leaves exactly one account per platform, since the accounts' platform IDs are
			// distinct.
			var platforms = BaseObject.SearchByAttributes<Etp>().ToList();
			participant.Создать_все_счета();
			participant.Создать_все_счета();
			Assert.All(platforms, etp => Assert.NotNull(participant.GetPlatformAccount(etp.ID)));
			var accounts = BaseObject.SearchByAttributes<Account>(new Hashtable { { "Participant", participant } });
			Assert.Equal(accounts.Count(), accounts.Select(account => account.Etp.ID).Distinct().Count());
			Assert.Equal(accounts.Count(), participant.GetAccountCount(false));
			// Not accredited on 94-FL: the state orders' platform account is disabled.
			Assert.Equal(accounts.Count() - 1, participant.GetAllEnabledAccounts().Count);
			Assert.Equal(accounts.Count() - 1, participant.GetAccountCount(true));
			// The accreditation question answers false for the first platform checked and true for
			// the second, and B2B registration is true.
			Assert.False(participant.Вопрос_Участник_аккредитован_на_площадке(Etp.Rts.ID));
			Assert.True(participant.Вопрос_Участник_аккредитован_на_площадке(Etp.Fogsoft.ID));
			Assert.True(participant.IsRegisteredOnB2B());

			// For a resident, the string ID is the INN. Lookup by it plus KPP returns the same
			// instance.
			Assert.Equal("7700026001", participant.GetParticipantStringIdNumber());
			Assert.Same(participant, Participant.Найти_по_INNKPP(participant.GetParticipantStringIdNumber(), "770001001"));
			Assert.True(Participant.Проверка_INNKPP_является_уникальным("7700026001", "770001001", participant));
			Assert.False(Participant.Проверка_INNKPP_является_уникальным("7700026001", "770001001", next));
			// A name is accepted for its owner and refused for another participant. A taken short
			// name is refused even when no object is given.
			Assert.True(Participant.Проверка_Names_является_уникальным("Общество Регистрация 26", null, participant));
			Assert.False(Participant.Проверка_Names_является_уникальным("Общество Регистрация 26", null, next));
			Assert.False(Participant.Проверка_Names_является_уникальным(null, "ООО Регистрация 26", null));

			var export = new XmlTools();
			participant.AppendExportParticipantInfo(export);
			// The fragment has no wrapper element: type U for this legal entity, then INN, KPP,
			// and the full name as organizationName.
			Assert.Equal("<participantType>U</participantType><inn>7700026001</inn><kpp>770001001</kpp><organizationName>Общество Регистрация 26</organizationName>", export.ToString());

			// A participant without an address is sent for registration without address data.
			var certificate = ParticipantDigitCertificate.Create(new DigitCertificate(SelfSignedCertificate.Create("CN=Регистрация 26")));
			certificate.Participant = participant;
			var form = RegistrationData.Create(participant, certificate);
			Assert.Null(form.Address);
			var xml = new StringWriter();
			new XmlSerializer(typeof(RegistrationData)).Serialize(xml, form);
			Assert.DoesNotContain("address_data", xml.ToString());
		}

		[Fact]
		public void ForeignParticipant_IsFoundByItsUnp()
		{
			var belarus = new Country { Code = "112", Name = "Беларусь" };
			belarus.Save();
			// The UNP is 19 followed by up to seven digits from the clock ticks, so reruns use a
			// new value.
			var unp = "19" + DateTime.Now.Ticks % 10000000;
			var participant = new Participant { Name = "ООО Минск 26", UNP = unp, NonResidentCountry = belarus, ParticipantType = ParticipantType.ИП };
			participant.Save();

			// A participant with a non-resident country is not Russian. Its string ID is the UNP,
			// and lookup by that UNP finds the same instance.
			Assert.False(participant.IsРоссия);
			Assert.Equal(unp, participant.GetParticipantStringIdNumber());
			Assert.Same(participant, Participant.SelectByUNP(participant.GetParticipantStringIdNumber()));
			// Exactly the stored UNP gives true here, while the same value with one more digit
			// gives false.
			Assert.True(Participant.IsUniqueUnpExists(unp));
			Assert.False(Participant.IsUniqueUnpExists(unp + "0"));
			var export = new XmlTools();
			participant.AppendExportParticipantInfo(export);
			// A non-resident individual entrepreneur exports as type IPF, with the UNP as
			// idNumber, followed by the country code.
			Assert.StartsWith("<participantType>IPF</participantType><idNumber>" + unp + "</idNumber><countryCode>112</countryCode>", export.ToString());
		}

		[Fact]
		public void RequiredDocuments_MissedTypesNamedUntilComplete()
		{
			var participant = new Participant { Name = "ИП Документы 26", INN = "770026003001", ParticipantType = ParticipantType.ИП };
			participant.Save();
			var extract = File(participant, "Выписка из ЕГРИП");

			// With only the register extract, the identity document is missing: the help text
			// names that type, and the sole extract cannot be disabled.
			Assert.False(participant.HasAllRequiredDocumentsForLotParticipant());
			Assert.Equal("Не приложены документы: Копия документа, удостоверяющего личность.", participant.GetMissedDocumentTypeListHelp());
			Assert.False(participant.CanDisableFile(extract));

			var passport = File(participant, "Копия документа, удостоверяющего личность");
			File(participant, "Прочее");
			// The identity document completes the set. The Прочее file is left out of the required
			// list, which keeps save order.
			Assert.True(participant.HasAllRequiredDocumentsForLotParticipant());
			Assert.Equal("", participant.GetMissedDocumentTypeListHelp());
			Assert.Equal(new[] { extract, passport }, participant.GetOnlyRequiredDocumentsForLotParticipant());

			var newer = File(participant, "Выписка из ЕГРИП");
			// Once a second extract exists, the first may be disabled. GetFilesByName skips
			// disabled files, while GetAllFilesByName still counts them.
			Assert.True(participant.CanDisableFile(extract));
			extract.IsDisable = true;
			Assert.Equal(new BaseObject[] { newer }, participant.GetFilesByName("Выписка из ЕГРИП"));
			Assert.Equal(2, participant.GetAllFilesByName("Выписка из ЕГРИП").Count);
			newer.IsDisable = true;
			// With both extracts disabled, the extract type is reported missing again.
			Assert.Equal(new[] { "Выписка из ЕГРИП" }, participant.GetMissedRequiredDocumentTypes(participant.GetOnlyRequiredDocumentsForLotParticipant()));
		}

		[Fact]
		public void PaymentRequisites_AddedListedAndDeleted()
		{
			var participant = new Participant { Name = "ООО Реквизиты 26", INN = "7700026004" };
			participant.Save();
			var main = new PaymentRequisites { RequisiteName = "Основной", BIK = "044525225", SettlementAccount = "40702810000000000001" };
			var credit = new PaymentRequisites { RequisiteName = "Для кредита", BIK = "044525225", SettlementAccount = "40702810000000000002", Borrower = participant };
			// Each added requisite gets its own history ID. The list keeps the order they were
			// added, and with true it holds only the one that has a Borrower.
			participant.CreatePaymentRequisites(main);
			participant.CreatePaymentRequisites(credit);

			Assert.NotEqual(main.RequisiteHistoryID, credit.RequisiteHistoryID);
			Assert.Equal(new[] { main, credit }, participant.GetPaymentRequisiteList());
			Assert.Equal(new[] { credit }, participant.GetPaymentRequisiteList(true));
			Assert.Same(main, participant.GetPaymentRequisites(main.ID));
			Assert.True(participant.CheckRequisiteExistenceByName("Основной"));

			// Deletion drops the requisite from the list and from the name check, but the record
			// stays loadable with EndTime set.
			participant.DeletePaymentRequisites(main);
			Assert.Equal(new[] { credit }, participant.GetPaymentRequisiteList());
			Assert.False(participant.CheckRequisiteExistenceByName("Основной"));
			Assert.NotNull(BaseObject.LoadObject<PaymentRequisites>(main.ID).EndTime);
		}

		[Fact]
		public void RejectedBySecondParts_TwiceInTheQuarterOfTheDate()
		{
			var participant = new Participant { Name = "ООО Отклоненный 26", INN = "7700026005" };
			participant.Save();
			Reject(participant, RejectTypeByLaw.Отклонен_по_п_1_ч_6_ст_69_44_ФЗ, new DateTime(2025, 4, 10));
			Reject(participant, RejectTypeByLaw.Отклонен_по_ч_9_ст_31_44_ФЗ, new DateTime(2025, 5, 10));
			// Two rejections of different kinds in the same quarter do not yet make this check
			// true.
			Assert.False(participant.RejectedBySecondPartTwiceOrMoreFL44(new DateTime(2025, 6, 1)));

			Reject(participant, RejectTypeByLaw.Отклонен_по_п_2_ч_6_ст_69_44_ФЗ, new DateTime(2025, 6, 30));
			// After the third rejection, a date in that quarter gives true, and a date in the next
			// quarter, which holds no rejections, gives false. The 94-FL check stays false.
			Assert.True(participant.RejectedBySecondPartTwiceOrMoreFL44(new DateTime(2025, 4, 1)));
			Assert.False(participant.RejectedBySecondPartTwiceOrMoreFL44(new DateTime(2025, 7, 1)));
			Assert.False(participant.Дважды_отклонен_по_вторым_частям_FL94(new DateTime(2025, 6, 1)));
		}

		[Fact]
		public void Notifications_UnreadLettersAndTheEmailCheck()
		{
			var participant = new Participant { Name = "ООО Письма 26", INN = "7700026006", EMail = "letters26@example.org" };
			// Not checked either way yet: the column holds NULL.
			participant.SetValue("EMailChecked", null);
			participant.Save();
			Assert.True(participant.EMailCheckedIsNull);

			// The email check sends a letter containing the given base URL and the participant's
			// Guid. Exactly one NotificationObject is stored for the participant, and executing it
			// brings the unread count to two.
			participant.SendMessage_ForEmailChecked("https://etp.example.org");
			var notice = Message.Создать_письмо((BaseObject)null, "Уведомление", "Текст", true);
			participant.AddNotification(notice);
			participant.Save();
			var notification = BaseObject.SearchByAttributes<NotificationObject>(new Hashtable { { "Participant", participant } }).Single();
			NotificationObject.ExecuteNow(notification);

			Assert.Equal(2, participant.Сколько_имеется_не_прочтенных_писем());
			var letter = BaseObject.SearchByAttributes<MessageSend>(new Hashtable { { "Participant", participant } }).First(send => send.Message.Theme == "Подтверждение адреса электронной почты");
			Assert.Contains("https://etp.example.org", letter.Message.MessageText);
			Assert.Contains(participant.Guid, letter.Message.MessageText);
			// Setting IsRead on the letter lowers the count to one without a save.
			letter.IsRead = true;
			Assert.Equal(1, participant.Сколько_имеется_не_прочтенных_писем());
			// A second notification with the same code and a later date returns the existing one
			// instead of adding another.
			var reminder = participant.AddNotification(7, DateTime.Now);
			Assert.Same(reminder, participant.AddNotification(7, DateTime.Now.AddDays(1)));
			// Assigning the flag clears the null state.
			participant.EMailChecked = true;
			Assert.False(participant.EMailCheckedIsNull);
		}

		[Fact]
		public void Interests_GoodsRegionsAndPriceSelectTheProcedures()
		{
			var participant = new Participant { Name = "ООО Интересы 26", INN = "7700026007" };
			participant.Save();
			var moscow = new Address { KladrCodeRegionRF = "7700000000000" };
			participant.Address = moscow;
			// Before any interest goods are recorded, the goods check passes for an arbitrary
			// code.
			Assert.True(participant.CheckInterestGoods(new[] { "99.99" }.ToList()));

			var okdp = new OKDP { Kod = "29.10" };
			okdp.Save();
			new ParticipantInterestGood { Participant = participant, OKDP = okdp }.Save();
			var region = new Kladr { Code = "7700000000000", Name = "Москва" };
			region.Save();
			new ParticipantInterestRegion { Participant = participant, Region = region }.Save();
			participant.InterestParameters = new ParticipantInterestParameters { ProcedurePriceMax = 1000000m };

			// A code matches an interest that is its prefix: 29.10.2 falls under 29.10, while
			// 45.21 alone matches nothing.
			Assert.True(participant.CheckInterestGoods(new[] { "45.21", "29.10.2" }.ToList()));
			Assert.False(participant.CheckInterestGoods(new[] { "45.21" }.ToList()));
			var fits = Procedure("29.10.1", "7700000000000", 500000m);
			// Only the first procedure fits goods, region and the 1,000,000 price limit. Each of
			// the others misses one: the code 45.21, another region, or a price of 2,000,000.
			Assert.Equal(1, participant.GetInterestProcedureCount(new[] { fits, Procedure("45.21", "7700000000000", 500000m),
				Procedure("29.10.1", "5000000000000", 500000m), Procedure("29.10.1", "7700000000000", 2000000m) }.ToList()));

			var customer = Customer.CreateCustomer();
			customer.Address = new Address { KladrCodeRegionRF = "7700000000000" };
			// Region is compared by the KLADR region code of the participant's and the customer's
			// addresses.
			Assert.True(participant.IsFromTheSameRegion(customer));
			customer.Address = new Address { KladrCodeRegionRF = "5000000000000" };
			Assert.False(participant.IsFromTheSameRegion(customer));
		}

		[Fact]
		public void AccreditationPrintForm_PartnerAndSubdomain()
		{
			var participant = new Participant { Name = "ООО Форма 26", FullName = "Общество Форма 26", INN = "7700026008" };
			participant.Save();

			// The form is stored as a DocumentFile whose text includes the full name, keeps the
			// given bytes as its signature and becomes PrintForm.
			var form = participant.CreateAccreditationPrintForm(new byte[] { 7, 8 });
			Assert.Same(form, participant.PrintForm);
			Assert.Contains("Наименование: Общество Форма 26", System.Text.Encoding.UTF8.GetString(BaseObject.LoadObject<DocumentFile>(form.ID).Content));
			Assert.Equal(new byte[] { 7, 8 }, form.Signature);
			Assert.StartsWith("ООО Форма 26 согласен поставить товар", participant.GetParticipantRequestAgreement(FederalLaw.ФЗ44));

			// Adding the same partner twice leaves a single PartnerParticipant record.
			participant.AddPartnerParticipant(26);
			participant.AddPartnerParticipant(26);
			Assert.Single(BaseObject.SearchByAttributes<PartnerParticipant>(new Hashtable { { "Participant", participant } }));
			// No subdomain exists until a ParticipantSubdomain record is saved, and then that same
			// instance is returned.
			Assert.Null(participant.GetSubdomain());
			var subdomain = new ParticipantSubdomain { Participant = participant, Subdomain = "forma26" };
			subdomain.Save();
			Assert.Same(subdomain, participant.GetSubdomain());
		}

		/// <summary>
		/// Builds a saved procedure with a region and price, plus one production carrying the given
		/// code.
		/// </summary>
		private static Procedure Procedure(string code, string region, decimal price)
		{
			var procedure = new Procedure { KladrCodeRegionRF = region, Price = price };
			procedure.Save();
			procedure.Productions.Add(new Production { Procedure = procedure, ProductionProper = code });
			return procedure;
		}

		/// <summary>
		/// Saves an enabled participant file whose Name is the document type, which the document
		/// checks match on.
		/// </summary>
		private static ParticipantFile File(Participant participant, string type)
		{
			var file = new ParticipantFile { Participant = participant, Name = type, FileName = type + ".pdf", IsDisable = false };
			file.Save();
			return file;
		}

		/// <summary>
		/// Records one rejection: a saved application, a protocol with the given date, its entry
		/// for the application, and the rejection of the given type tied to both.
		/// </summary>
		private static void Reject(Participant participant, RejectTypeByLaw type, DateTime date)
		{
			var application = new LotParticipant { Participant = participant };
			application.Save();
			var protocol = new ReductionProtocol { ProtocolDate = date };
			protocol.Save();
			var entry = new ProtocolLotParticipant { ReductionProtocol = protocol, LotParticipant = application };
			entry.Save();
			new LotParticipantRejectByLaw { LotParticipant = application, ProtocolLotParticipant = entry, RejectTypeByLaw = type }.Save();
		}
	}
}
