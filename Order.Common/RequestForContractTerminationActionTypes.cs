namespace Order.Common
{
    /// <summary>
    /// Типы действий с запросом на прекращение договора (RequestForContractTerminationAction.ActionType).
    /// </summary>
    public static class RequestForContractTerminationActionTypes
    {
        /// <summary>Подписан.</summary>
        public const string Signed = "Signed";
        /// <summary>Отправлен.</summary>
        public const string Sent = "Sent";
        /// <summary>Возвращен на доработку.</summary>
        public const string Returned = "Returned";
        /// <summary>Принят.</summary>
        public const string Accepted = "Accepted";
        /// <summary>Отклонен.</summary>
        public const string Rejected = "Rejected";
        /// <summary>Отменен.</summary>
        public const string Cancelled = "Cancelled";
    }
}
