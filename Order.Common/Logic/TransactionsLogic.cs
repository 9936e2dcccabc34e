using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using ZENTANO.Common;
using ZENTANO.Common.Config;
using ORM.Engine;
using Rts.Common;

namespace Order.Common.Logic
{
    public static class TransactionsLogic
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable GetTransactions(IFilter filter, IFilter accountFilter, IFilter destinationAccountFilter, int pageNumber, int pageSize, IEnumerable<OrderByItem> orderBy) {
            // Lists transactions for the user type from GetUserType, narrowed by the three
            // filters, and returns one page in the given order.
            return
                AccountTransactionQuery.GetQuery(GetUserType())
                    .WithFilter(filter)
                    .WithAccountFilter(accountFilter)
                    .WithDestinationAccountFilter(destinationAccountFilter)
                    .ExecuteAsDataTable(pageNumber, pageSize, orderBy);

        }

        /// <summary>
        /// Takes the same query and filters as GetTransactions; only the final report execution
        /// call differs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable GetTransactionsForReport(IFilter filter, IFilter accountFilter, IFilter destinationAccountFilter, int pageNumber, int pageSize, IEnumerable<OrderByItem> orderBy) {
            return
                AccountTransactionQuery.GetQuery(GetUserType())
                    .WithFilter(filter)
                    .WithAccountFilter(accountFilter)
                    .WithDestinationAccountFilter(destinationAccountFilter)
                    .ExecuteAsDataTableForReport(pageNumber, pageSize, orderBy);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static AccountTransactionQuery.EnumUserType GetUserType() {
            return AccountTransactionQuery.EnumUserType.Operator;
        }

        /// <summary>
        /// Executes on the date the withdrawals awaiting execution with IDs in the range, from the platform's accounts (and of
        /// the external service's operations, if one is given); only counted and summed when only the analysis is required.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MassiveWithdraw(int transactionIdFrom, int transactionIdTo, DateTime actionDate, bool onlyAnalysisRequired, int etpId, int? externalServiceId, out decimal totalAmount, out int totalTransactionCount) {

            var withdrawals = AwaitingTransactions(transactionIdFrom, transactionIdTo, etpId,
                Criterion.Equal("Type.ID", TradeContext.AccountTransactionTypes.GetObjectByKey("Снятие_средств").ObjectID),
                externalServiceId == null ? null : Criterion.Equal("AccountTransactionInfo.ExternalService.ID", externalServiceId));
            totalAmount = withdrawals.Sum(t => t.Sum);
            totalTransactionCount = withdrawals.Count;
            if (onlyAnalysisRequired)
                return;
            foreach (var transaction in withdrawals) {
                transaction.ActionDate = actionDate;
                TradeContext.SetState(transaction, Executed);
            }
        }

        /// <summary>
        /// Sets the action date (none given: the platform's current time) of the payment transactions (paid to requisites)
        /// awaiting execution with IDs in the range, from the platform's accounts; only counted for the analysis.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MassivePaymentTransactionsActionDateChange(int transactionIdFrom, int transactionIdTo, DateTime? actionDate, int etpId, bool onlyAnalysisRequired, out int totalTransactionCount) {

            var payments = AwaitingTransactions(transactionIdFrom, transactionIdTo, etpId, Criterion.IsNotNull("PaymentRequisites"));
            totalTransactionCount = payments.Count;
            if (onlyAnalysisRequired)
                return;
            foreach (var transaction in payments) {
                transaction.ActionDate = actionDate ?? FIEDB.Instance.CurrentTime;
                transaction.Save();
            }
        }

        /// <summary>
        /// Executes the payment transactions (paid to requisites) awaiting execution with IDs in the range, from the platform's
        /// accounts; only counted and summed for the analysis.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MassivePaymentTransactionsExecute(int transactionIdFrom, int transactionIdTo, int etpId, bool onlyAnalysisRequired, out int totalTransactionCount, out decimal totalAmount) {

            var payments = AwaitingTransactions(transactionIdFrom, transactionIdTo, etpId, Criterion.IsNotNull("PaymentRequisites"));
            totalAmount = payments.Sum(t => t.Sum);
            totalTransactionCount = payments.Count;
            if (onlyAnalysisRequired)
                return;
            foreach (var transaction in payments)
                TradeContext.SetState(transaction, Executed);
        }

        private static AccountTransactionState Executed {
            get { return (AccountTransactionState)TradeContext.AccountTransactionStates.GetObjectByKey("Исполнен"); }
        }

        /// <summary>The transactions awaiting execution with IDs from..to, from the accounts of the platform, that meet the criteria.</summary>
        private static List<AccountTransaction> AwaitingTransactions(int transactionIdFrom, int transactionIdTo, int etpId, params Criterion[] criteria) {
            var filter = new Filter(
                Criterion.Create("ID", transactionIdFrom, CriterionOperator.GreaterOrEqual),
                Criterion.Create("ID", transactionIdTo, CriterionOperator.LessOrEqual),
                Criterion.Equal("State.ID", TradeContext.AccountTransactionStates.GetObjectByKey("Создан").ObjectID),
                Criterion.Equal("Account.Etp.ID", etpId));
            foreach (var criterion in criteria)
                filter.AddCriterion(criterion);
            return ORManager.GetObjectCollection(new Criteria(typeof(AccountTransaction), filter)).Cast<AccountTransaction>().ToList();
        }
    }
}
