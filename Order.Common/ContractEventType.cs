namespace Order.Common
{
    /// <summary>
    /// Типы событий договора.
    /// </summary>
    public enum ContractEventType
    {
        /// <summary>Уведомление о прекращении действия договора.</summary>
        ContractTerminateNotification = 1
    }
}
