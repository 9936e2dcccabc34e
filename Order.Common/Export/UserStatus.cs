/*
 * Holds three user status codes, A, B and BO, as string constants.
 */
using ORM.Engine;
using ZENTANO.Common;
using Rts.Common;
using Rts.Common.Models;
using Order.Common.Export;

namespace Order.Common.Export
{
    public static class UserStatus
    {
        public const string A = "A";
        public const string B = "B";
        public const string BO = "BO";
    }
}
