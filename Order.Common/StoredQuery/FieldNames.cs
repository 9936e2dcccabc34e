/*
 * Constant SQL parameter names for the contract queries' filters. Each value is the constant's own
 * name with the "@" prefix that SQL Server parameters use, so a caller can pass it straight to a
 * command's parameter collection.
 */
namespace Order.Common.StoredQuery
{
    /// <summary>
    /// The names of the SQL parameters that the contract queries pass their filters in.
    /// </summary>
    public static class FieldNames
    {
        public const string ContractName = "@ContractName";

        public const string IsUser = "@IsUser";

        public const string ShowAttantionColumn = "@ShowAttantionColumn";

        public const string ShowContractsWithAttantionOnly = "@ShowContractsWithAttantionOnly";

        /// <summary>
        /// IsParticipantFilter and IsCustomerFilter are a pair of flags, named by the side each one
        /// filters for.
        /// </summary>
        public const string IsParticipantFilter = "@IsParticipantFilter";

        public const string IsCustomerFilter = "@IsCustomerFilter";

        public const string ReductionId = "@ReductionId";

        public const string FederalLawId = "@FederalLawId";

        public const string ContractId = "@ContractId";

        public const string ContractStateId = "@ContractStateId";

        /// <summary>
        /// ContractInStates and the next constant are the In and NotIn forms of the state filter,
        /// kept apart from the single ContractStateId.
        /// </summary>
        public const string ContractInStates = "@ContractInStates";

        public const string ContractNotInStates = "@ContractNotInStates";

        public const string ContractNumber = "@ContractNumber";

        public const string ContractSubject = "@ContractSubject";

        public const string OKDP = "@OKDP";

        public const string ShowMyCustomerContracts = "@ShowMyCustomerContracts";

        public const string ShowPerformTodayContractsOnly = "@ShowPerformTodayContractsOnly";

        public const string ReductionNumber = "@ReductionNumber";

        public const string ReductionStageId = "@ReductionStageId";

        public const string CustomerId = "@CustomerId";

        public const string CustomerRegionRF = "@CustomerRegionRF";

        public const string ParticipantOfferMemberId = "@ParticipantOfferMemberId";

        /// <summary>
        /// This constant and the next five come in From/To pairs, one pair per date kind: send by
        /// customer, sign by customer and sign by participant.
        /// </summary>
        public const string ContractSendByCustomerFrom = "@ContractSendByCustomerFrom";

        public const string ContractSendByCustomerTo = "@ContractSendByCustomerTo";

        public const string ContractSignByCustomerFrom = "@ContractSignByCustomerFrom";

        public const string ContractSignByCustomerTo = "@ContractSignByCustomerTo";

        public const string ContractSignByParticipantFrom = "@ContractSignByParticipantFrom";

        public const string ContractSignByParticipantTo = "@ContractSignByParticipantTo";

        /// <summary>
        /// Another From/To pair, this one for the customer's contract action deadline.
        /// </summary>
        public const string CustomerContractActionDeadlineFrom = "@CustomerContractActionDeadlineFrom";

        public const string CustomerContractActionDeadlineTo = "@CustomerContractActionDeadlineTo";
    }
}
