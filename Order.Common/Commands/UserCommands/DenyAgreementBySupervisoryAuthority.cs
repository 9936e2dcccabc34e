using System;
using System.Collections.Generic;

namespace Order.Common.Commands.UserCommands
{
    /// <summary>
    /// The command that the supervisory authority has refused to agree a contract; it is run with the contract's
    /// save and keeps the moments it was run.
    /// </summary>
    public static class DenyAgreementBySupervisoryAuthority
    {
        private static readonly List<DateTime> runs = new List<DateTime>();

        public static IList<DateTime> Runs
        {
            get { lock (runs) return runs.ToArray(); }
        }

        public static void Run()
        {
            lock (runs) runs.Add(SessionContext.GetTimestamp());
        }
    }
}
