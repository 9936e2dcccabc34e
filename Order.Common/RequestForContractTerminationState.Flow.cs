namespace Order.Common
{
    /// <summary>
    /// The statuses under the names the request's workflow uses.
    /// </summary>
    public partial class RequestForContractTerminationState
    {
        /// <summary>Не подписан: the request is being formed (status 1).</summary>
        public static RequestForContractTerminationState Unsigned
        {
            get { return Формирование; }
        }

        /// <summary>Передан на регистрацию: sent to the operator (status 2).</summary>
        public static RequestForContractTerminationState PassedToRegistration
        {
            get { return Направлен_оператору; }
        }

        /// <summary>На доработке: returned by the operator (status 3).</summary>
        public static RequestForContractTerminationState Modification
        {
            get { return Отклонен_оператором; }
        }

        /// <summary>Зарегистрирован: accepted by the operator (status 4).</summary>
        public static RequestForContractTerminationState Registered
        {
            get { return Утвержден_оператором; }
        }

        /// <summary>Отменен (status 5).</summary>
        public static RequestForContractTerminationState Cancelled
        {
            get { return Отменен_заказчиком; }
        }
    }
}
