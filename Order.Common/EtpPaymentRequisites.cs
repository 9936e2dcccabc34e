using System;
using ORM.Engine;
using ORM.Engine.Enums;
using System.Xml.Serialization;
using Rts;

namespace Order.Common {
    /// <summary>
    /// Реквизиты для перечисления денег площадке.
    /// Этот класс - зеркальное отображение класса EtpProfilePaymentRequisites из проекта StringResources.
    /// </summary>
    [Serializable]
    public class EtpPaymentRequisites : BaseObject {

        /// <summary>
        /// Child path list for EtpPaymentRequisites, kept field for field in step with the
        /// PaymentRequisites.AsChild list in Etp.AllBaseAttributes. A property added here and not
        /// there is not loaded when requisites are read through an Etp.
        /// </summary>
        public static PathsCollection AllBaseAttributes {
            get {
                return
                    This.ID |
                    This.Etp |
                    This.Hidden |
                    This.INN |
                    This.KPP |
                    This.BIK |
                    This.SettlementAccount |
                    This.CorrespondentAccount |
                    This.SettlementBankName |
                    This.ExternalIdPrefix |
                    This.AccountOwnerName;
            }
        }

        /// <summary>
        /// Идентификатор реквизитов перечесления.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Площадка
        /// </summary>
        public Etp Etp { get; set; }

        /// <summary>
        /// Флаг того, что запись заблокирована
        /// </summary>
        public bool Hidden { get; set; }

        /// <summary>
        /// ИНН
        /// </summary>
        public string INN { get; set; }

        /// <summary>
        /// КПП
        /// </summary>
        public string KPP { get; set; }

        /// <summary>
        /// БИК
        /// </summary>
        public string BIK { get; set; }

        /// <summary>
        /// Расчётный счёт
        /// </summary>
        public string SettlementAccount { get; set; }

        /// <summary>
        /// Корреспондентский счёт
        /// </summary>
        public string CorrespondentAccount { get; set; }

        /// <summary>
        /// Наименование банка
        /// </summary>
        public string SettlementBankName { get; set; }

        /// <summary>
        /// Префикс идентификатора для внешней платёжки.
        /// У идентификатора перечисления есть внешние идентификаторы.
        /// Перечесление средств производится через стороннюю платёжную системую.
        /// Эта платёжная система присылает это внешний идентификатор перечисления.
        /// Этот идентификатор имеет вид {префикс}{полный идентификатор перечисления (включая суффикс e, если перечисление на ЭТП)}.
        /// Этот класс - зеркальное отображение класса EtpProfilePaymentRequisites из проекта StringResources.
        /// </summary>
        public string ExternalIdPrefix { get; set; }

        /// <summary>
        /// Наименование организации у которой можно узнать банковские реквизиты.
        /// Этот класс - зеркальное отображение класса EtpProfilePaymentRequisites из проекта StringResources.
        /// </summary>
        public string AccountOwnerName { get; set; }
    }
}
