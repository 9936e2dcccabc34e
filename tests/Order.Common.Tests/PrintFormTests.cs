/*
 * Generates the second protocol for a lot from registered trading results and commission votes,
 * then checks the filled text. OtcParticipant saves a vendor and registers its
 * SecondProtocolParticipantInfo with a place, prices and the winner flag. It also adds the person
 * whose short name the participants table shows. Template saves plain-text lines as a template
 * file.
 */
using System;
using System.Text;
using Order.Common.Documents.Generating;
using Xunit;

namespace Order.Common.Tests
{
	public class PrintFormTests
	{
		[Fact]
		public void SecondProtocol_GeneratedFromTradingResultsWithItsTables()
		{
			var lot = new Lot();
			lot.Save();
			// Place 1 makes the first participant the winner at a price of 1000; the second
			// participant is at place 2 at a price of 2000.
			var winner = OtcParticipant(lot, "ООО Альфа", "7701000011", 1, "Иванов");
			OtcParticipant(lot, "ООО Бета", "7701000012", 2, "Петров");
			var member = new CommissionUser { LastName = "Сидоров", FirstName = "Сидор", MiddleName = "Сидорович" };
			member.Save();
			// The member with a false result is the one the absent-users table must list, and the
			// member whose result is true must not appear anywhere.
			new AbstractOtcParticipant_LotParticipantResult { Participant = winner, ISR_User = member, Result = false }.Save();
			var voter = new CommissionUser { LastName = "Кузнецов", FirstName = "Кузьма", MiddleName = "Кузьмич" };
			voter.Save();
			new AbstractOtcParticipant_LotParticipantResult { Participant = winner, ISR_User = voter, Result = true }.Save();
			var template = Template(
				"Протокол рассмотрения заявок",
				"Победитель: {{ORDER_WINNER_NAME}}, ИНН {{ORDER_WINNER_INN}}",
				"| {{ORDER_OTC_PARTICIPANTS_TABLE}} |",
				"| {{ORDER_OTC_PARTICIPANT_NAME}} |",
				"",
				"| {{ORDER_REDUCTION_COMMISSION_ABSENT_USERS_TABLE}} |",
				"| {{ORDER_REDUCTION_COMMISSION_ABSENT_USER_NAME}} |");

			var document = Encoding.UTF8.GetString(new DefaultProcessor().GenerateDocument(new SecondProtocolDocumentGeneratorCreator(template.ID, lot.ID)));

			Assert.Contains("Победитель: ООО Альфа, ИНН 7701000011", document);
			// Each participant row shows the person's last name with the initials of "Иван" and
			// "Петрович", and no placeholder is left unfilled.
			Assert.Contains("| Иванов И.П. |" + Environment.NewLine + "| Петров И.П. |", document);
			Assert.Contains("| Сидоров Сидор Сидорович |", document);
			Assert.DoesNotContain("Кузнецов", document);
			Assert.DoesNotContain("{{", document);

			// A lot without trading results or lowering percents shows a lowering of 0.
			var bare = new Lot();
			bare.Save();
			template = Template("Снижение: {{ORDER_LOWERING_SERVICES_TOTAL_COST_PERCENT}} %");
			// The template holds only the lowering field, so the bare lot needs no table data.
			document = Encoding.UTF8.GetString(new DefaultProcessor().GenerateDocument(new SecondProtocolDocumentGeneratorCreator(template.ID, bare.ID)));
			Assert.Contains("Снижение: 0 %", document);
		}

		private static Participant OtcParticipant(Lot lot, string name, string inn, int place, string lastName)
		{
			// The company user's name and INN are what the winner line prints.
			var participant = new Participant { Name = name, IsVendor = true, CompanyUser = new ParticipantCompanyUser { ENTURUL = name, INN = inn } };
			participant.Save();
			SecondProtocolParticipantInfo.Register(new SecondProtocolParticipantInfo
			{
				LotId = lot.ID, LotParticipantId = participant.Id, LotParticipant = participant, ApplicationNumber = place,
				Price = 1000m * place, PriceWithPreference = 1000m * place, Place = place, IsWinner = place == 1, Qualified = true
			});
			new OtcParticipant_LotPersonal { ParticipantId = participant.Id, LastName = lastName, FirstName = "Иван", MiddleName = "Петрович" }.Save();
			return participant;
		}

		private static DocumentTemplate Template(params string[] lines)
		{
			var file = new DocumentFile { FileName = "protocol.doc", Content = Encoding.UTF8.GetBytes(string.Join("\n", lines)) };
			file.Save();
			var template = new DocumentTemplate { Name = "protocol_" + Guid.NewGuid().ToString("N") + ".doc", TemplateFile = file };
			template.Save();
			return template;
		}
	}
}
