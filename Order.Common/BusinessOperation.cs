namespace Order.Common
{
    using System;
    using ORM.Engine;
    using ORM.Engine.Events;

    /// <summary>
    /// Бизнез-операция. Например: списание средств или блокирование средств.
    /// </summary>
    [Serializable]
    public class BusinessOperation : BaseObject
    {
        /// <summary>
        /// Блокирование средств.
        /// </summary>
        public static BusinessOperation Блокирование_средств { get { return GetPregeneratedObject<BusinessOperation>(1); } }

        /// <summary>
        /// Списание средств по требованию третьих лиц.
        /// </summary>
        public static BusinessOperation Списание_средств_третьим_лицам { get { return GetPregeneratedObject<BusinessOperation>(2); } }

        /// <summary>
        /// Снятие блокировки средств.
        /// </summary>
        public static BusinessOperation Снятие_блокировки_средств { get { return GetPregeneratedObject<BusinessOperation>(3); } }

        /// <summary>
        /// Списание средств.
        /// </summary>
        public static BusinessOperation Списание_средств { get { return GetPregeneratedObject<BusinessOperation>(4); } }

        /// <summary>
        /// Перевод на другой свой виртуальный счет.
        /// </summary>
        public static BusinessOperation Перевод_на_другой_свой_виртуальный_счет { get { return GetPregeneratedObject<BusinessOperation>(5); } }

        /// <summary>
        /// Списание средств в счет оплаты услуг/платформы.
        /// </summary>
        public static BusinessOperation Списание_средств_в_счет_оплаты_услуг_площадки { get { return GetPregeneratedObject<BusinessOperation>(6); } }

        /// <summary>
        /// Переблокировка средств для отправки заказчику.
        /// </summary>
        public static BusinessOperation Переблокировка_средств_для_отправки_заказчику { get { return GetPregeneratedObject<BusinessOperation>(7); } }

        /// <summary>
        /// Перечисление средств заказчику.
        /// </summary>
        public static BusinessOperation Перечисление_средств_заказчику { get { return GetPregeneratedObject<BusinessOperation>(8); } }

        /// <summary>
        /// Отмена переблокировки средств.
        /// </summary>
        public static BusinessOperation Отмена_переблокировки_средств { get { return GetPregeneratedObject<BusinessOperation>(9); } }

        /// <summary>
        /// Перевод на чужой виртуальный счет - зачисление средств на виртуальный счет по признанию удержанным за проведение операции.
        /// </summary>
        public static BusinessOperation Перевод_на_чужой_виртуальный_счет { get { return GetPregeneratedObject<BusinessOperation>(10); } }

        /// <summary>
        /// Зачисление средств на виртуальный счет.
        /// </summary>
        public static BusinessOperation Зачисление_средств_на_виртуальный_счет { get { return GetPregeneratedObject<BusinessOperation>(11); } }

        /// <summary>
        /// Переблокировка и отправка средств заказчику - одновременно 2 операции: отмена переблокировки средств для отправки заказчику (основная - заблокировать под заказчика) и перечисление средств заказчику (списать с текущего счета и зачислить на активный счет заказчика).
        /// </summary>
        public static BusinessOperation Переблокировка_и_отправка_средств_заказчику { get { return GetPregeneratedObject<BusinessOperation>(12); } }

        /// <summary>
        /// Static path collection shared by all operations; the named static operations above are
        /// instances of this same type.
        /// </summary>
        public static PathsCollection AllBaseAttributes { get; }

        /// <summary>
        /// Stored as a byte, so the set of operation identifiers is limited to 0 through 255.
        /// </summary>
        public byte ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Timeout value for the operation; the unit is not fixed by this type, so callers must
        /// agree on it.
        /// </summary>
        public int BusinessOperationTimeOut { get; set; }
        /// <summary>
        /// When false, a failed operation is not rolled back automatically, which pairs with the
        /// attribute that flags a rollback that could not be completed.
        /// </summary>
        public bool IsAutoRollbackAllowed { get; set; }
        /// <summary>
        /// Signed short that marks the direction the operation moves money, so callers can tell a
        /// debit from a credit without checking the name.
        /// </summary>
        public short OperationSign { get; set; }
    }
}
