/*
 * Defines two exceptions whose constructors only write a line to the debug output, and a helper
 * that fetches the next number for a named entity from the database through the stored procedure
 * dbo.GetNextNumber.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using Rts.BussinesLogic;
using Rts;
using Rts.Web.Classes;
using Rts.Web.ClientReports.ReportServices;

namespace Order.Common
{
    public class WinnerIsNotExistsException : Exception
    {
        public WinnerIsNotExistsException(string s)
        {
            Debug.WriteLine(string.Format("Winner of Trade '{0}' doesn't exists", s));
        }
    }

    public class DuplicateContractException : Exception
    {
        public DuplicateContractException()
        {
            Debug.WriteLine("Duplicate contract found!");
        }
    }

    public static class NextNumberManager
    {
        public const string sNotice = "Notice";        
        public const string sProtocol = "Protocol";
        public const string sContract = "Contract";

        /// <summary>
        /// Opens a separate connection for each call and passes the entity name to the procedure,
        /// e.g. the value of sContract; the result is whatever integer the procedure returns.
        /// </summary>
        public static int GetNextNumber(string entity)
        {
            int r = 0;
            using (var con = WebCommonFunction.GetOpenDBConnection())
            {
                using (var cmd = new SqlCommand())
                {
                    cmd.Connection = con;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "dbo.GetNextNumber";

                    cmd.Parameters.Add(new SqlParameter("@entity", SqlDbType.VarChar, 255) { Direction = ParameterDirection.Input, Value = entity });
                    // A ReturnValue parameter receives the procedure's RETURN value rather than a
                    // result set, which is why ExecuteNonQuery is enough here.
                    cmd.Parameters.Add(new SqlParameter("@return", SqlDbType.Int, 4) { Direction = ParameterDirection.ReturnValue });

                    cmd.ExecuteNonQuery();
                    r = Convert.ToInt32(cmd.Parameters["@return"].Value);
                }
            }
            return r;
        }
    }
}
