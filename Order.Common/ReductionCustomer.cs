/*
 * Holds one customer's participation in a Reduction: its state, rejection reason, linked contract,
 * maximum price, delivery terms and two separate sets of guarantee terms. Child lists carry its
 * contracts, quantities, places and budget and non-budget financings, and one method checks the
 * contracts for an executed one.
 */
using ORM.Engine;
using System;
using System.Linq;

namespace Order.Common
{
    [Serializable]
    public partial class ReductionCustomer : BaseObject
    {
        public static PathsCollection AllBaseAttributes { get; }
        public int ID { get; set; }
        public string SID { get; set; }
        public Reduction Reduction { get; set; }
        public Customer Customer { get; set; }
        public Contract Contract { get; set; }
        public CommonState State { get; set; }
        public string RejectReason { get; set; }
        /// <summary>
        /// Returns true only when some element of Contracts has State Executed, so an empty list
        /// gives false. Cast is lazy and Any stops at the first match, so only elements checked
        /// before a match must be Contract instances or an InvalidCastException is thrown.
        /// </summary>
        public bool DoesLotParticipantToSendContractExist() => Contracts.Cast<Contract>().Any(c => c.State == CommonState.Executed);
        public ChildList Contracts { get; }

        public decimal MaxPrice { get; set; }
        /// <summary>
        /// Free text, unlike the double Quantity on ReductionCustomerQuantity.
        /// </summary>
        public string Quantity { get; set; }
        public string DeliveryPlace { get; set; }
        public string DeliveryTerm { get; set; }
        public bool GuaranteeRequired { get; set; }
        /// <summary>
        /// Nullable, unlike GuaranteeSumPercent, so an unset sum stays distinct from zero.
        /// </summary>
        public decimal? GuaranteeSum { get; set; }
        public decimal GuaranteeSumPercent { get; set; }
        public string GuaranteeProcedure { get; set; }
        public string GuaranteeSettlementAccount { get; set; }
        public string GuaranteePersonalAccount { get; set; }
        public string GuaranteeBIK { get; set; }
        public bool? GuaranteeIsBail { get; set; }
        public bool TradeGuaranteeRequired { get; set; }
        public decimal? TradeGuaranteeSum { get; set; }
        public string TradeGuaranteeProcedure { get; set; }
        public string TradeGuaranteeSettlementAccount { get; set; }
        public string TradeGuaranteePersonalAccount { get; set; }
        public string TradeGuaranteeBIK { get; set; }
        public string CustomerRequirementAdditionalInfo { get; set; }
        public DateTime? CustomerContractActionDeadline { get; set; }
        public double? TradeGuaranteePart { get; set; }
        public double? GuaranteePart { get; set; }

        public ChildList Quantities { get; }
        public ChildList KladrPlaces { get; }
        /// <summary>
        /// Nullable totals keep a missing value distinct from zero; nothing in this class sums the
        /// financing lists into them.
        /// </summary>
        public decimal? BudgetFinancingTotalSum { get; set; }
        public decimal? NonbudgetFinancingTotalSum { get; set; }
        public ChildList BudgetFinancings { get; }
        public ChildList NonbudgetFinancings { get; }

    }
}
