namespace Order.Common
{
    /// <summary>
    /// Коды видов уведомлений (NotificationObject.NotificationKindCode).
    /// </summary>
    public static class NotificationKind
    {
        /// <summary>Запрос на прекращение договора отклонен.</summary>
        public const string BY_REQUEST_FOR_CONTRACT_TERM_REJECTED_CODE = "BY_REQUEST_FOR_CONTRACT_TERM_REJECTED";

        /// <summary>Участник, получивший кредит, признан уклонившимся от заключения контракта.</summary>
        public const string BY_PARTICIPANT_WITH_CREDIT_AVOIDED_SIGNING_CODE = "BY_PARTICIPANT_WITH_CREDIT_AVOIDED_SIGNING";
    }
}
