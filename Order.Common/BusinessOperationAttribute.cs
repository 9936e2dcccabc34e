namespace Order.Common
{
    using System;
    using System.ComponentModel;
    using ORM.Engine;
    using ORM.Engine.Events;

    /// <summary>
    /// Атрибут бизнес-операции. Например, Идентификатор заказа, сумма.
    /// </summary>
    [Serializable]
    public class BusinessOperationAttribute : BaseObject
    {
        /// <summary>
        /// Сумма.
        /// </summary>
        public static BusinessOperationAttribute Сумма { get { return GetPregeneratedObject<BusinessOperationAttribute>(1); } }

        /// <summary>
        /// Идентификатор заказа.
        /// </summary>
        public static BusinessOperationAttribute Идентификатор_заказа { get { return GetPregeneratedObject<BusinessOperationAttribute>(2); } }

        /// <summary>
        /// Не удалось откатить транзакцию. Требуется проверка операции.
        /// </summary>
        public static BusinessOperationAttribute Не_удалось_откатить_транзакцию { get { return GetPregeneratedObject<BusinessOperationAttribute>(3); } }

        /// <summary>
        /// ИНН заказчика.
        /// </summary>
        public static BusinessOperationAttribute ИНН_заказчика { get { return GetPregeneratedObject<BusinessOperationAttribute>(4); } }

        /// <summary>
        /// КПП заказчика.
        /// </summary>
        public static BusinessOperationAttribute КПП_заказчика { get { return GetPregeneratedObject<BusinessOperationAttribute>(5); } }

        /// <summary>
        /// Идентификатор процедуры.
        /// </summary>
        public static BusinessOperationAttribute Идентификатор_процедуры { get { return GetPregeneratedObject<BusinessOperationAttribute>(6); } }

        /// <summary>
        /// Идентификатор лота процедуры.
        /// </summary>
        public static BusinessOperationAttribute Идентификатор_лота_процедуры { get { return GetPregeneratedObject<BusinessOperationAttribute>(7); } }

        /// <summary>
        /// Static path collection shared by all attributes; the named static attributes above are
        /// instances of this same type.
        /// </summary>
        public static PathsCollection AllBaseAttributes { get; }

        /// <summary>
        /// Stored as a byte, so attribute identifiers are limited to 0 through 255.
        /// </summary>
        public byte ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Declares the expected type of the attribute's value, so a value stored under this
        /// attribute should use the matching typed slot.
        /// </summary>
        public DataType DataType { get; set; }
    }
}
