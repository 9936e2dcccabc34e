using System;

namespace Order.Common
{
    public partial class RequestForContractTermination
    {
        /// <summary>Текущее время по Москве (server time), as the notices of the request show it.</summary>
        private static DateTime GetMCUTime()
        {
            return GlobalProcessor.ServerMoscowDateTimeDirect;
        }

        /// <summary>Текущее время UTC on the server.</summary>
        private static DateTime GetUtcTime()
        {
            return GlobalProcessor.ServerUtcDateTimeDirect;
        }
    }
}
