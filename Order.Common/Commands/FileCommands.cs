using System;
using System.Data;
using System.Data.SqlClient;
using Rts.BussinesLogic;

namespace Order.Common.Commands.FileCommands
{
    /// <summary>
    /// Хранимые процедуры файлов хранилища.
    /// </summary>
    public class FileStoredProcedures
    {
        /// <summary>
        /// Команда выборки файлов по GUID: GUID передаются через запятую в параметре @guids.
        /// </summary>
        public SqlCommand GetSelectByGUIDsCommand(string[] guids)
        {
            SqlCommand command = new SqlCommand(StoredProcedure.File.SelectByGuids) { CommandType = CommandType.StoredProcedure };
            command.Parameters.AddWithValue("@guids", guids == null ? (object)DBNull.Value : string.Join(",", guids));
            return command;
        }

        /// <summary>
        /// Файлы с этими GUID (столбцы StoredProcedure.File.Columns); для null — пустая таблица.
        /// </summary>
        public DataTable SelectByGUIDs(string[] guids)
        {
            DataTable table = new DataTable();
            if (guids == null || guids.Length == 0)
                return table;
            using (SqlConnection connection = WebCommonFunction.GetOpenDBConnection())
            using (SqlCommand command = GetSelectByGUIDsCommand(guids))
            {
                command.Connection = connection;
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                    adapter.Fill(table);
            }
            return table;
        }
    }
}
