namespace Order.Common
{
    public partial class LotParticipantStatus
    {
        /// <summary>
        /// Идентификатор статуса заявки, допущенной к участию (утверждена оператором), по которому
        /// отбираются заявки исполнителя договора.
        /// </summary>
        public const int cpsPersonalApplication = 4;
    }
}
