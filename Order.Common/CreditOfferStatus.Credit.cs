using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// The statuses of an offer along the credit's life (requested, accepted, received, returned); each is the stored
    /// row of that name, so offers compare against the same instances.
    /// </summary>
    public partial class CreditOfferStatus
    {
        public static CreditOfferStatus Запрошена_оферта { get { return ByName("Запрошена_оферта"); } }
        public static CreditOfferStatus Оферта_акцептована { get { return ByName("Оферта_акцептована"); } }
        public static CreditOfferStatus Ожидание_кредита { get { return ByName("Ожидание_кредита"); } }
        public static CreditOfferStatus Кредит_получен { get { return ByName("Кредит_получен"); } }
        public static CreditOfferStatus Начат_возврат_кредита { get { return ByName("Начат_возврат_кредита"); } }
        public static CreditOfferStatus Отправлен_запрос_на_подтверждение_возврата_кредита { get { return ByName("Отправлен_запрос_на_подтверждение_возврата_кредита"); } }
        public static CreditOfferStatus Кредит_возвращён_частично { get { return ByName("Кредит_возвращён_частично"); } }
        public static CreditOfferStatus Кредит_возвращён { get { return ByName("Кредит_возвращён"); } }
        public static CreditOfferStatus wait_refund { get { return ByName("wait_refund"); } }

        private static CreditOfferStatus ByName(string name)
        {
            return LoadObject<CreditOfferStatus>("Name", name);
        }
    }
}
