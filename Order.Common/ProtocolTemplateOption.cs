namespace Order.Common
{
    using System;
    using ORM.Engine;

    /// <summary>
    /// Варианты формирования протоколов
    /// на основании шаблонных данных
    /// </summary>
    [Serializable]
    public class ProtocolTemplateOption
        : BaseObject
    {
        /// <summary>
        /// Static and shared by all instances, like the other protocol entities.
        /// </summary>
        private static readonly PathsCollection allBaseAttributes = new PathsCollection();

        #region Свойства, сгенерированные конструктором O/R-маппера

        /// <summary>
        /// Все базовые атрибуты
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get { return allBaseAttributes; }
        }

        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID
        {
            get;
            set;
        }

        /// <summary>
        /// Сведения о запросе котировок (для печати)
        /// </summary>
        public string ProtocolQueryPrint
        {
            // Each value is a plain string with no validation here, so an empty or null value
            // reaches whatever code reads it unchanged.
            get;
            set;
        }

        /// <summary>
        /// Сведения о запросе котировок (для просмотра)
        /// </summary>
        public string ProtocolQueryView
        {
            get;
            set;
        }

        /// <summary>
        /// Файл сведений о запросе котировок (в PDF-файле без сканов документов)
        /// </summary>
        public string ProtocolQueryDocumentName
        {
            get;
            set;
        }

        /// <summary>Файл сведений о запросе котировок (в PDF-файле со сканами документов)
        /// </summary>
        public string ProtocolQueryDocumentWithScanName
        {
            get;
            set;
        }

        /// <summary>
        /// Протокол результатов запроса котировок (для печати)
        /// </summary>
        public string ProtocolResultPrint
        {
            get;
            set;
        }

        /// <summary>
        /// Протокол результатов запроса котировок (для просмотра)
        /// </summary>
        public string ProtocolResultView
        {
            get;
            set;
        }

        /// <summary>Файл Протокола результатов запроса котировок (в PDF-файле без сканов документов)
        /// </summary>
        public string ProtocolResultDocumentName
        {
            get;
            set;
        }

        /// <summary>Файл Протокола результатов запроса котировок (в PDF-файле со сканами документов)
        /// </summary>
        public string ProtocolResultDocumentWithScanName
        {
            get;
            set;
        }

        /// <summary>
        /// Протокол одной заявки (для печати)
        /// </summary>
        public string ProtocolSingleRequestPrint
        {
            get;
            set;
        }

        /// <summary>
        /// Протокол одной заявки (для просмотра)
        /// </summary>
        public string ProtocolSingleRequestView
        {
            get;
            set;
        }

        /// <summary>Файл Протокола одной заявки (в PDF-файле без сканов документов)
        /// </summary>
        public string ProtocolSingleRequestDocumentName
        {
            get;
            set;
        }
        
        /// <summary>Файл Протокола одной заявки (в PDF-файле со сканами документов)
        /// </summary>
        public string ProtocolSingleRequestDocumentWithScanName
        {
            get;
            set;
        }
        #endregion
    }
}
