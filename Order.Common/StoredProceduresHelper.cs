/*
 * A static holder of one shared FileStoredProcedures instance, created when the class initializes
 * and returned by FileCommands.
 */
using Order.Common.Commands.FileCommands;

namespace Order.Common
{
    /// <summary>
    /// Вызовы хранимых процедур по областям.
    /// </summary>
    public static class StoredProceduresHelper
    {
        private static readonly FileStoredProcedures _fileCommands = new FileStoredProcedures();

        public static FileStoredProcedures FileCommands
        {
            get { return _fileCommands; }
        }
    }
}
