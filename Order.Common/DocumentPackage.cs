using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Тип пакета документов
    /// </summary>
    public enum DocumentPackageType
    {
        Undefined = 0,
        /// <summary>Пакет процедуры ЭТП</summary>
        ReductionEtpP = 1
    }

    /// <summary>
    /// Пакет документов процедуры (извещение закупки и её процедуры)
    /// </summary>
    [Serializable]
    public class DocumentPackage : BaseObject
    {
        /// <summary>
        /// Имена колонок таблицы пакетов документов
        /// </summary>
        public static class SQLFields
        {
            public const string ReductionId = "Reduction_ID";
            public const string PurchaseNoticeNumber = "PurchaseNoticeNumber";
        }

        /// <summary>
        /// Тип пакета
        /// </summary>
        public DocumentPackageType Type { get { return GetPropertyValue<DocumentPackageType>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// Идентификатор родительского пакета
        /// </summary>
        public int ParentId { get { return GetPropertyValue<int>(); } set { SetPropertyValue(value); } }

        /// <summary>
        /// Номер извещения закупки
        /// </summary>
        public string PurchaseNoticeNumber { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
    }
}
