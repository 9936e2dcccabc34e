/*
 * Hands out the protocol report's single fields as BuiltInField instances kept in a per-generator
 * dictionary keyed by field name. Each property asks ReportField for its name. The first access
 * creates the field, and every later access returns that same instance. A value stored with
 * SetValueInWord while the data is selected is therefore still there when the document is filled.
 * Fields made without a getter yield null unless such a value is set.
 */
using System;
using System.Collections.Generic;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    using Word = Microsoft.Office.Interop.Word;

    /// <summary>
    /// The single fields of the protocol's report, each made once per generator so that a value set
    /// while the data is selected (SetValueInWord) reaches the document.
    /// </summary>
    public partial class SecondProtocolDocumentGenerator
    {
        /// <summary>
        /// Left out of serialization, so after deserialization it is null; ReportField then
        /// rebuilds it empty, and any values set before are lost.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, BuiltInField> _reportFields;

        /// <summary>
        /// The getter counts only on the first call for a name; later calls return the cached field
        /// and ignore the getter passed.
        /// </summary>
        private BuiltInField ReportField(string name, Func<BaseObject, Word.Field, object> getValue = null)
        {
            // The field is null until the first call and again after deserialization, so it is
            // created here on demand.
            if (_reportFields == null)
                _reportFields = new Dictionary<string, BuiltInField>();
            BuiltInField field;
            if (!_reportFields.TryGetValue(name, out field))
                _reportFields[name] = field = new BuiltInField(name, getValue);
            return field;
        }

        /// <summary>
        /// The number of the procedure; written only with a value set (an error of the report).
        /// </summary>
        protected BuiltInField NumberReductionReportField { get { return ReportField("ORDER_REDUCTION_NUMBER_REPORT"); } }
        /// <summary>
        /// Made with no getter, so Field.GetValue returns null and only a value given with
        /// SetValueInWord reaches the document.
        /// </summary>
        protected BuiltInField LoweringAmountPercentReportField { get { return ReportField("ORDER_LOWERING_AMOUNT_PERCENT"); } }
        protected BuiltInField LoweringServicesTotalCostPercentReportField { get { return ReportField("ORDER_LOWERING_SERVICES_TOTAL_COST_PERCENT", GetLoweringServicesTotalCostPercent); } }
        protected BuiltInField WinnerNameReportField { get { return ReportField("ORDER_WINNER_NAME", GetWinnerName); } }
        protected BuiltInField WinnerFullNameReportField { get { return ReportField("ORDER_WINNER_FULL_NAME", GetWinnerFullName); } }
        protected BuiltInField WinnerINNReportField { get { return ReportField("ORDER_WINNER_INN", GetWinnerINN); } }
        protected BuiltInField WinnerKPPReportField { get { return ReportField("ORDER_WINNER_KPP", GetWinnerKPP); } }
        protected BuiltInField WinnerAddressReportField { get { return ReportField("ORDER_WINNER_ADDRESS", GetWinnerAddress); } }
        protected BuiltInField WinnerPostAddressReportField { get { return ReportField("ORDER_WINNER_POST_ADDRESS", GetWinnerPostAddress); } }
        protected BuiltInField WinnerPhoneReportField { get { return ReportField("ORDER_WINNER_PHONE", GetWinnerPhone); } }
        protected BuiltInField WinnerEMailReportField { get { return ReportField("ORDER_WINNER_EMAIL", GetWinnerEMail); } }
        /// <summary>
        /// Contractor fields are cached the same way as the winner fields above, each with its own
        /// getter fixed on first access.
        /// </summary>
        protected BuiltInField ContractorNameReportField { get { return ReportField("ORDER_CONTRACTOR_NAME", GetContractorName); } }
        protected BuiltInField ContractorFullNameReportField { get { return ReportField("ORDER_CONTRACTOR_FULL_NAME", GetContractorFullName); } }
        protected BuiltInField ContractorINNReportField { get { return ReportField("ORDER_CONTRACTOR_INN", GetContractorINN); } }
        protected BuiltInField ContractorKPPReportField { get { return ReportField("ORDER_CONTRACTOR_KPP", GetContractorKPP); } }
        protected BuiltInField ContractorAddressReportField { get { return ReportField("ORDER_CONTRACTOR_ADDRESS", GetContractorAddress); } }
        protected BuiltInField ContractorPostAddressReportField { get { return ReportField("ORDER_CONTRACTOR_POST_ADDRESS", GetContractorPostAddress); } }
        protected BuiltInField ContractorPhoneReportField { get { return ReportField("ORDER_CONTRACTOR_PHONE", GetContractorPhone); } }
        protected BuiltInField ContractorEMailReportField { get { return ReportField("ORDER_CONTRACTOR_EMAIL", GetContractorEMail); } }
    }
}
