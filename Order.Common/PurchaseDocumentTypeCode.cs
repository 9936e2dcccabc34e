namespace Order.Common
{
    /// <summary>
    /// Описание типов документов
    /// </summary>
    public static class PurchaseDocumentTypeCode
    {
        /// <summary> Протокол рассмотрения запросов ценовых предложений </summary>
        public const string ProtocolQuery = "PR";

        /// <summary> Протокол рассмотрения предложений </summary>
        public const string ProtocolTrade = "PP";

        /// <summary> Протокол по результатам закупки </summary>
        public const string ProtocolResult = "PPI";

        /// <summary> Контракт на поставку товаров, выполнение работ, оказание услуг </summary>
        public const string ContractConcluded = "SK";

        /// <summary> Протокол об отстранении исполнителя от исполнения контракта </summary>
        public const string ProtocolContractCancel = "POK";

        /// <summary> Описание протокола для "Закупка у единственного поставщика" </summary>
        public const string ProtocolSingle = "PRE";

        /// <summary> Отмена закупки </summary>
        public const string ProtocolVoid = "PPN";

        /// <summary> Протокол закупки у единственного участника </summary>
        public const string ProtocolSingleParticipant = "PRZ";
        /// <summary>
        /// Short code used for a clarification document; like the others it must stay unique among
        /// these type codes, since each code identifies exactly one document type.
        /// </summary>
        public const string Clarification = "RD";
    }
}
