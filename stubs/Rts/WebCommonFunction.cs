// Stands in for the platform's business-logic library (Rts.BussinesLogic): WebCommonFunction opens a connection
// to the order database named "OrderDB" in the application's connection strings.
using System;
using System.Configuration;
using System.Data.SqlClient;

namespace Rts.BussinesLogic
{
    public static class WebCommonFunction
    {
        public static SqlConnection GetOpenDBConnection()
        {
            var settings = ConfigurationManager.ConnectionStrings["OrderDB"];
            if (settings == null)
                throw new ConfigurationErrorsException("The connection string OrderDB is not configured");
            var connection = new SqlConnection(settings.ConnectionString);
            connection.Open();
            return connection;
        }
    }
}
