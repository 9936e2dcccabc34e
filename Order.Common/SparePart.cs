namespace Order.Common
{
    using OrderCommon.Helpers;
    using ORM.Engine;
    using Rts;
    using System;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// Запчасть
    /// </summary>
    [Serializable]
    public class SparePart : BaseObject
    {
        /// <summary>
        /// ИД
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Извещение
        /// </summary>
        public Reduction Reduction { get; set; }

        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Цена
        /// </summary>
        public decimal StartUnitPrice { get; set; }
    }
}
