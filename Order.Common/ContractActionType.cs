namespace Order.Common
{
    /// <summary>
    /// Action names are matched as exact strings, so the text must stay unchanged.
    /// </summary>
    public partial class ContractActionType : ORM.Engine.BaseObject
    {
        public const string ContractCancel = "Отказ от заключения контракта";
        public const string ContractCancelByParticipant = "Отказ поставщика от заключения контракта";
        public const string ParticipantAvoidedSigning = "Участник признан уклонившимся от подписания контракта";
        public const string EditingContractCancel = "Изменение протокола отказа от заключения контракта";
    }
}
