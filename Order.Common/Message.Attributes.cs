using System;

namespace Order.Common
{
    public partial class Message
    {
        /// <summary>
        /// Дата создания сообщения (MinValue, пока не задана).
        /// </summary>
        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// Реестровый номер закупки, к которой относится сообщение.
        /// </summary>
        public string RegistryNumber { get; set; }

        /// <summary>
        /// Номер извещения.
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Версия документа сообщения (пустая строка, пока не задана).
        /// </summary>
        public string Version { get; set; } = "";

        public string Text { get; set; }

        /// <summary>
        /// ID внешнего объекта, к которому относится сообщение (например, доверенности).
        /// </summary>
        public int ExternalID { get; set; }

        public bool CustomerPowerAttorneyFlag { get; set; }

        public bool ClientNotificationsFlag { get; set; }

        public bool CustomerFlag { get; set; }

        /// <summary>
        /// Сообщение банка отзывает заявку на кредит, кредитное предложение или предложение об
        /// увеличении суммы обслуживания.
        /// </summary>
        public bool MarkAsRevokingCreditRequest { get; set; }

        public bool MarkAsRevokingCreditOffer { get; set; }

        public bool MarkAsRevokingMaintenanceSumIncrease { get; set; }

        public Guid GUID { get; set; }

        public DateTime DateChange { get; set; }

        public int TradeKind { get; set; }

        public int Subsystem { get; set; }

        public bool Printing { get; set; }

        public bool IsFAS { get; set; }

        public int? Stage { get; set; }

        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Организация, к которой относится извещение: заказчик и организатор.
        /// </summary>
        public MessageOrganization Organization { get; set; }
    }

    /// <summary>
    /// Заказчик и организатор из извещения.
    /// </summary>
    [Serializable]
    public class MessageOrganization
    {
        public string CustomerName { get; set; }

        public string OrganizerName { get; set; }

        public string CustomerINN { get; set; }

        public string CustomerKPP { get; set; }
    }
}
