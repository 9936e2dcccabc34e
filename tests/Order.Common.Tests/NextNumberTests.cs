/*
 * Checks that DefaultProcessor.GetNextNumber calls the dbo.GetNextNumber procedure with the entity
 * name and returns its result. A stored-procedure server stub answers on the port taken from the
 * OrderDB connection string.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using Stubs.Servers.SqlServer;
using Xunit;

namespace Order.Common.Tests
{
	public class NextNumberTests
	{
		[Fact]
		public void DefaultProcessor_GetNextNumber_CallsTheNumberingProcedureForTheEntity()
		{
			// The port is the text after the last comma of the connection's data source.
			var source = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["OrderDB"].ConnectionString).DataSource;
			var issued = new Dictionary<string, int>();
			// The database's procedure: the next number of each entity.
			using (var server = new StoredProcedureServer(int.Parse(source.Substring(source.LastIndexOf(',') + 1)),
				call => issued[(string)call.Parameters["@entity"]] = (issued.TryGetValue((string)call.Parameters["@entity"], out var last) ? last : 0) + 1))
			{
				// The stub counts per entity name, so two contract calls return 1 and 2 while the
				// first protocol call returns 1 again.
				Assert.Equal(1, new DefaultProcessor().GetNextNumber(NextNumberManager.sContract));
				Assert.Equal(2, new DefaultProcessor().GetNextNumber(NextNumberManager.sContract));
				Assert.Equal(1, new DefaultProcessor().GetNextNumber(NextNumberManager.sProtocol));

				var call = server.Calls[0];
				Assert.Equal("dbo.GetNextNumber", call.Procedure);
				Assert.Equal(new Dictionary<string, object> { { "@entity", NextNumberManager.sContract } }, call.Parameters);
			}
		}
	}
}
