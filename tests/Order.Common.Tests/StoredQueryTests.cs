/*
 * Drives named stored queries through two steps: GetQuery builds the SQL command from parameters,
 * and RunServerPostProcessing reworks the fetched DataTables in the response. Tests hand-build the
 * fetched tables so the expected filtering, ranking, paging, merging and table naming can be
 * checked row by row. The contract and customer-list rows use deadlines relative to DateTime.Now,
 * so whether a date counts as passed or still ahead is fixed for every run.
 */
using System;
using System.Data;
using System.Linq;
using ORM.Engine;
using Order.Common.StoredQuery;
using Xunit;

namespace Order.Common.Tests
{
	public class StoredQueryTests
	{
		private static DataTable ContractRows()
		{
			var table = new DataTable();
			// The column names must match what the contracts post-processing reads from the
			// fetched rows.
			foreach (var column in new[] { "ID", "MaxPrice_Reduction_ID", "ContractState_ID", "Reduction_State" })
				table.Columns.Add(column, typeof(int));
			foreach (var column in new[] { "Reduction_IsBlocked", "Reduction_IsContractBlocked", "Customer_IsAgreementWithSupervisoryAuthorityRequired", "Reduction_HasAgreeingSupervisoryAuthority", "IsAgreedWithSupervisoryAuthority" })
				table.Columns.Add(column, typeof(bool));
			table.Columns.Add("Deadline", typeof(DateTime));
			table.Columns.Add("Reduction_SignContractDeadline", typeof(DateTime));
			var now = DateTime.Now;
			// ID, reduction, contract state, reduction state, blocked, contract blocked, agreement required, agreeing authority, agreed, deadline
			table.Rows.Add(1, 10, ContractState.SignedByParticipantId, 6, false, false, false, false, false, now.AddDays(-1));
			table.Rows.Add(2, 20, ContractState.FormationId, 6, false, false, false, false, false, now.AddDays(10));
			table.Rows.Add(3, 30, ContractState.ConcludedId, 7, false, false, false, false, false, now.AddDays(-1));
			table.Rows.Add(4, 40, ContractState.SignedByParticipantId, 6, true, false, false, false, false, now.AddDays(-1));
			table.Rows.Add(5, 50, ContractState.SignedByParticipantId, 6, false, false, true, true, false, now.AddDays(-1));
			return table;
		}

		[Fact]
		public void Contracts_NamedQuery_FiltersByParametersAndRanksContractsByAttention()
		{
			var query = StoredQueries.GetClass(StoredQueries.Contracts);
			Assert.IsType<ContractsQuery>(query);
			var parameters = new ContractsQueryParameters
			{
				ContractNumber = " 12/3 ",
				CustomerId = 7,
				ShowContractsWithAttantionOnly = true,
				PageSize = 2,
				order = new[] { new StoredParams.OrderItem { FieldName = ContractsQuery.ColumnName.AttentionLevelNumber } }
			};

			// ContractNumber is given with spaces around it, and the test expects the command
			// parameter to hold the trimmed value "12/3".
			var command = query.GetQuery(parameters);
			Assert.Contains("co.[ContractNumber] LIKE '%' + @ContractNumber + '%'", command.CommandText);
			Assert.Contains("co.[CustomerID] = @CustomerId", command.CommandText);
			Assert.Equal("12/3", command.Parameters["@ContractNumber"].Value);
			Assert.Equal(7, command.Parameters["@CustomerId"].Value);
			// The attention filter works on the fetched rows: the query takes them all, unsorted.
			Assert.DoesNotContain("TOP", command.CommandText);
			Assert.DoesNotContain("ORDER BY", command.CommandText);

			var response = new StoredResponse();
			response.Data.Tables.Add(ContractRows());
			// Expected outcome: row 3 is concluded and row 4 is blocked, so both are dropped; row
			// 1 (signed by the participant, deadline passed) ranks Red, row 2 (still in formation,
			// ten days left) ranks Green, and row 5 falls to the next page because PageSize is 2.
			query.RunServerPostProcessing(ref response, parameters);

			// Concluded and blocked contracts need no action; the rest come by level, one page of two.
			var rows = response.Response.Rows.Cast<DataRow>().ToList();
			Assert.Equal(new[] { 1, 2 }, rows.Select(r => (int)r["ID"]));
			Assert.Equal((int)ContractsQuery.AttentionLevelNumber.Red, rows[0][ContractsQuery.ColumnName.AttentionLevelNumber]);
			Assert.Equal(ContractsQuery.AttentionLevelText.SignContract, rows[0][ContractsQuery.ColumnName.AttentionLevelText]);
			Assert.Equal("Red", rows[0][ContractsQuery.ColumnName.AttentionLevelBackColor]);
			Assert.Equal((int)ContractsQuery.AttentionLevelNumber.Green, rows[1][ContractsQuery.ColumnName.AttentionLevelNumber]);
			Assert.Equal(ContractsQuery.AttentionLevelText.SendContract, rows[1][ContractsQuery.ColumnName.AttentionLevelText]);

			// PageIndex is zero-based here: index 1 is the second page, which holds only the third
			// remaining row, ID 5.
			parameters.PageIndex = 1;
			response = new StoredResponse();
			response.Data.Tables.Add(ContractRows());
			// A fresh query object from GetClass handles the second page, so the page must follow
			// from the parameters alone.
			StoredQueries.GetClass(StoredQueries.Contracts).RunServerPostProcessing(ref response, parameters);
			var agree = response.Response.Rows.Cast<DataRow>().Single();
			Assert.Equal(5, agree["ID"]);
			Assert.Equal(ContractsQuery.AttentionLevelText.AgreeWithSupervisoryAuthority, agree[ContractsQuery.ColumnName.AttentionLevelText]);
		}

		[Fact]
		public void ContractsCount_TheSecondRowReportsBothCountsAndTheSumPaid()
		{
			var table = new DataTable();
			foreach (var column in new[] { "IsAggregateRowMark", "CountFull", "CountZip" })
				table.Columns.Add(column, typeof(int));
			table.Columns.Add("TotalPayed", typeof(decimal));
			table.Columns.Add("CustomAggregate", typeof(string));
			// Row 1, marked 1, carries the zip count and the sum; row 2, marked 2, carries the
			// full count. Each leaves the other's values null.
			table.Rows.Add(1, null, 3, 450m, "x");
			table.Rows.Add(2, 10, null, null, null);
			var response = new StoredResponse();
			response.Data.Tables.Add(table);

			new ContractsCountQuery().RunServerPostProcessing(ref response, new StoredParams { SelectionParameters = new ContractsQueryParameters() });

			// The original table object is read, so post-processing is expected to fill row 2 in
			// place with 10, 3 and 450 taken from both rows.
			DataRow counts = table.Rows[1];
			Assert.Equal(new object[] { 10, 3, 450m }, new[] { counts["CountFull"], counts["CountZip"], counts["TotalPayed"] });
		}

		[Fact]
		public void ListForCustomer_NamedQuery_SelectsCustomerReductionsAndMarksDueActions()
		{
			var query = StoredQueries.GetClass(StoredQueries.ListForCustomer);
			// StoredParams takes key and value pairs; turning on subordinate reductions adds the
			// parent-customer check to the WHERE clause.
			var parameters = new StoredParams { { "CustomerId", 15 }, { StoredQueries.ReductionStored.ListForCustomer.ParameterName.ShowSubordinateCustomerReductions, true } };

			var command = query.GetQuery(parameters);
			Assert.Contains("WHERE (rc.[CustomerID] = @CustomerId OR cu.[ParentID] = @CustomerId)", command.CommandText);
			Assert.Contains("rc.[CustomerContractActionDeadline] AS [deadline]", command.CommandText);
			Assert.Equal(15, command.Parameters["@CustomerId"].Value);

			var table = new DataTable();
			table.Columns.Add("ID", typeof(int));
			table.Columns.Add("protocol_tradeState", typeof(int));
			foreach (var column in new[] { "protocol_state", "protocol_resultType" })
				table.Columns.Add(column, typeof(bool));
			foreach (var column in new[] { "protocol_foiv2013Dept616_submissionEnd", "protocol_foiv2013Dept616_considerationEnd", "protocol_query_update", "contracts_signed", "contracts_sendByParticipant", "deadline", "protocol_contractDateTo" })
				table.Columns.Add(column, typeof(DateTime));
			var now = DateTime.Now;
			// Applications closed, no protocol yet, consideration ends today: the customer must act now.
			table.Rows.Add(1, 2, false, false, now.AddDays(-3), now, null, null, null, null, null);
			// The participant signed, the contract is due in five days.
			table.Rows.Add(2, 6, false, false, now.AddDays(-9), now.AddDays(-5), now.AddDays(-5), now.AddDays(-1), null, now.AddDays(5), null);
			// Blocked: no attention, state Blocked.
			table.Rows.Add(3, 6, true, false, now.AddDays(-3), now, null, null, null, null, null);
			var response = new StoredResponse();
			response.Data.Tables.Add(table);

			query.RunServerPostProcessing(ref response, parameters);

			var rows = response.Response.Rows.Cast<DataRow>().ToList();
			// The procedure state comes from protocol_tradeState (2 and 6) unless protocol_state
			// is true, when it becomes Blocked, as for row 3.
			Assert.Equal(new[] { 2, 6, (int)ReductionState.Blocked.ID }, rows.Select(r => (int)r["ProcedureStateNumber"]));
			Assert.Equal(new[] { (int)Reduction.AttentionLevels.High, (int)Reduction.AttentionLevels.Low, (int)Reduction.AttentionLevels.None },
				rows.Select(r => (int)r[ReductionListQueryFields.AttentionLevelNumberName]));
			Assert.Equal(ContractsQuery.AttentionLevelText.SignContract, rows[1][ReductionListQueryFields.AttentionLevelTextName]);
		}

		[Fact]
		public void DocValidationRules_SortData_SplitsRulesByAssignmentIntoNamedTables()
		{
			// This query is looked up by its literal name rather than a StoredQueries constant.
			var query = StoredQueries.GetClass("GetDocValidationRulesPage");
			var rules = new DataTable();
			rules.Columns.Add("Name", typeof(string));
			rules.Columns.Add("IsAssigned", typeof(bool));
			rules.Rows.Add("Подпись", true);
			rules.Rows.Add("Формат", false);
			// A DBNull assignment is expected to count as not assigned, alongside false.
			rules.Rows.Add("Размер", DBNull.Value);
			var count = new DataTable();
			count.Columns.Add("Count", typeof(int));
			count.Rows.Add(42);
			var response = new StoredResponse();
			response.Data.Tables.Add(rules);
			response.Data.Tables.Add(count);

			// The result tables are then read by name, so post-processing must name them as well
			// as split the rules.
			query.RunServerPostProcessing(ref response, new StoredParams());

			var result = response.Data.Tables;
			Assert.Equal(new[] { "Подпись" }, result[StoredProcedure.FnpDscDocValidationRule.Select.RetVal.AssignedRoleValidationRule].Rows.Cast<DataRow>().Select(r => r["Name"]));
			// Rows keep their fetched order within each split table.
			Assert.Equal(new[] { "Формат", "Размер" }, result[StoredProcedure.FnpDscDocValidationRule.Select.RetVal.NotAssignedRoleValidationRules].Rows.Cast<DataRow>().Select(r => r["Name"]));
			// The single count row passes through unchanged under its own table name.
			Assert.Equal(42, result[StoredProcedure.FnpDscDocValidationRule.Select.RetVal.FnpDocValidationRuleCount].Rows[0]["Count"]);
		}
	}
}
