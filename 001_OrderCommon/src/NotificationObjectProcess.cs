using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ZENTANO.Common.Config;
using ORM.Engine;
using SecurityService.Contract;
using BaseTrade.Public.CommonServices.Clients;
using Order.Common.Commands;
using Order.Common.Task.Common;
using Rts;
using BaseTrade.Public.CommonServices.Contracts;
using System.ServiceModel;

namespace Order.Common
{
    /// <summary>
    /// Maximum lengths for text values written to XML documents. Explanation and VeryLongTextType
    /// are separate constants, so changing one limit leaves the other at 4000.
    /// </summary>
    public static class XmlTextValueMaxLength
    { 
        public const int LongTextType = 2000;
        public const int Explanation = 4000;
        public const int VeryLongTextType = 4000;
    }

    public class NotificationObjectProcess
    {
        private static List<int> listTypes;

        /// <summary>
        /// NoInlining keeps this method as its own stack frame, so it keeps its own name in stack
        /// traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ProcessMessageNotificationObject(NotificationObject notification, string SMSSendEMail = "")
        {
            string result = null;


            return result;
        }

        public static List<int> ListTypes
        {
            // NoInlining on the getter keeps it as a separate frame, like the methods beside it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {


                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ProcessContractNotificationObject(NotificationObject notificationObject)
        {


        }
    }
}
