/*
 * Generates print forms from plain-text templates through DefaultProcessor and chooses a template
 * automatically. ProcedureForm loads a Reduction as its data object. It declares one single field,
 * a table of two fixed participants and a horizontal split field, and the first test finds each of
 * them filled in the output. Link ties templates to a certificate by protocol type and an exact
 * count, and AutoSelectDocumentTemplate chooses among those templates.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ORM.Engine;
using Order.Common.Documents.Generating;
using Xunit;
using Field = Order.Common.Documents.Generating.Field;

namespace Order.Common.Tests
{
	public class DocumentGeneratingTests
	{
		/// <summary>A print form of a procedure: its name, a table of participants and a row split into its lots.</summary>
		private class ProcedureForm : MSWordDocumentGenerator
		{
			public ProcedureForm(int templateId, int reductionId) : base(templateId, reductionId) { }

			public bool DeleteRow { get; set; }

			/// <summary>
			/// The primary key is the reduction ID passed to the constructor, converted to int.
			/// </summary>
			protected override BaseObject SelectDataObject(object primaryKey)
			{
				return BaseObject.LoadObject<Reduction>(Convert.ToInt32(primaryKey));
			}

			protected override IEnumerable<Field> CreateSingleFields()
			{
				return new Field[] { new DelegateField("FORM_NAME", (o, f) => ((Reduction)o).Name) };
			}

			protected override IEnumerable<TableFields> CreateTableFields()
			{
				// The name field has CellIndex 1 and the INN field has CellIndex 2, matching the
				// order in which the expected rows show them; the name field is passed to the
				// table twice.
				var name = new DelegateField("ROW_NAME", (o, f) => ((Participant)o).Name) { CellIndex = "1" };
				var inn = new DelegateField("ROW_INN", (o, f) => ((Participant)o).INN) { CellIndex = "2" };
				// The row source ignores its object and yields the same two participants, so the
				// expected output has exactly two rows.
				var table = new DelegateTableFields(o => new BaseObject[] { new Participant { Name = "ООО Альфа", INN = "7701028001" }, new Participant { Name = "ООО Бета", INN = "7701028002" } }, name, name, inn);
				table.DeleteRow = DeleteRow;
				// The split field yields two values for the reduction: the first fills {{LOTS}}
				// and the second fills the <LOTS> cell, giving "| Лот 1 Аукцион 28 | Лот 2 |".
				table.AddSplitFieldContainer(new SplitFieldContainer(new DelegateSplitField("LOTS", o => new object[] { "Лот 1 " + ((Reduction)o).Name, "Лот 2" }), SplitDirection.Horizontal));
				return new[] { table };
			}
		}

		[Fact]
		public void PrintForm_FillsItsDelegateTableAndSplitFields()
		{
			var reduction = new Reduction { Name = "Аукцион 28" };
			reduction.Save();
			var file = new DocumentFile { FileName = "form.doc", Content = Encoding.UTF8.GetBytes(string.Join("\n",
				"Процедура: {{FORM_NAME}}",
				"| {{ROW_NAME}} | {{ROW_INN}} |",
				"",
				"| {{LOTS}} | <LOTS> |")) };
			file.Save();
			var template = new DocumentTemplate { Name = "form_" + Guid.NewGuid().ToString("N") + ".doc", TemplateFile = file };
			template.Save();

			// The template lines are joined with "\n", but the expected rows are joined with
			// Environment.NewLine, as the generated text has them.
			var document = Encoding.UTF8.GetString(new DefaultProcessor().GenerateDocument(new ProcedureForm(template.ID, reduction.ID)));

			Assert.Contains("Процедура: Аукцион 28", document);
			Assert.Contains("| ООО Альфа | 7701028001 |" + Environment.NewLine + "| ООО Бета | 7701028002 |", document);
			Assert.Contains("| Лот 1 Аукцион 28 | Лот 2 |", document);

			// With its marker row deleted, the table's rows are the values in the rows below it.
			file.Content = Encoding.UTF8.GetBytes(string.Join("\n", "| {{ROW_NAME}} | {{ROW_INN}} |", "| | |"));
			// The template holds the same DocumentFile object, so its new content is used without
			// another save. The comparison trims whitespace and a leading byte-order mark.
			document = Encoding.UTF8.GetString(new DefaultProcessor().GenerateDocument(new ProcedureForm(template.ID, reduction.ID) { DeleteRow = true }));
			Assert.Equal("| ООО Альфа | 7701028001 |" + Environment.NewLine + "| ООО Бета | 7701028002 |", document.Trim().Trim('\uFEFF'));
		}

		[Fact]
		public void AutoSelectDocumentTemplate_ChoosesByTheCountOfDecidedApplications()
		{
			var protocol = new ReductionProtocol { ProtocolType = ProtocolType.Протокол_рассмотрения_заявок };
			// One application is admitted, one is refused and one is still being formed; only the
			// first two count as decided, which makes the count 2.
			foreach (var result in new[] { CommissionResult.Допущен_к_участию, CommissionResult.Отказ_в_допуске_к_участию, CommissionResult.Формирование })
			{
				var participant = new ProtocolLotParticipant { ReductionProtocol = protocol };
				participant.LotParticipantCommissions.Add(new LotParticipantCommission { ProtocolLotParticipant = participant, CommissionResult = result });
				protocol.ProtocolLotParticipants.Add(participant);
			}
			protocol.Save();
			var certificate = new CustomerDigitCertificate();
			certificate.Save();
			// There are templates for exactly 3 and exactly 2; only the one for 2 matches, so the
			// method returns true with that template's ID.
			Link(certificate, protocol.ProtocolType, 3);
			var two = Link(certificate, protocol.ProtocolType, 2);

			Assert.True(DocumentTemplate.AutoSelectDocumentTemplate(certificate.ID, protocol.ID, out var templateId));
			Assert.Equal(two.ID, templateId);
		}

		/// <summary>A template of the certificate for protocols with exactly this many decided applications.</summary>
		private static DocumentTemplate Link(CustomerDigitCertificate certificate, ProtocolType type, byte accepted)
		{
			var template = new DocumentTemplate { Name = "protocol_" + accepted + ".doc" };
			template.Save();
			new CustomerDigitCertificateDocumentTemplate
			{
				QueryProtocolCustomerDigitCertificate = certificate, ProtocolType = type,
				AcceptedLotParticipantSign = Sign.Равно, AcceptedLotParticipantCount = accepted, DocumentTemplate = template
			}.Save();
			return template;
		}
	}
}
