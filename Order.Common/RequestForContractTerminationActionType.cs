/*
 * Fixed texts for the actions on a contract termination request, kept as constants so every caller
 * uses identical strings.
 */
namespace Order.Common
{
    /// <summary>
    /// Действия с заявкой на расторжение
    /// </summary>
    public static class RequestForContractTerminationActionType {
        public const string Created = "Создан";
        public const string Edited = "Изменен";
        public const string Sent = "Направлен оператору";
        public const string Rejected = "Отклонен оператором";
        public const string Accepted = "Утвержден оператором";
        public const string Canceled = "Отменен заказчиком";
        /// <summary>
        /// Modified records the customer moving the request into the 'Формирование' status, which
        /// is separate from Edited.
        /// </summary>
        public const string Modified = "Переведен заказчиком в статус 'Формирование'";
    }
}
