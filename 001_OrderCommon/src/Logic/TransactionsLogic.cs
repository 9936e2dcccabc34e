using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MassiveWithdraw(int transactionIdFrom, int transactionIdTo, DateTime actionDate, bool onlyAnalysisRequired, int etpId, int? externalServiceId, out decimal totalAmount, out int totalTransactionCount) {

            totalAmount = 0m;
            totalTransactionCount = 0;

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MassivePaymentTransactionsActionDateChange(int transactionIdFrom, int transactionIdTo, DateTime? actionDate, int etpId, bool onlyAnalysisRequired, out int totalTransactionCount) {

            totalTransactionCount = 0;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MassivePaymentTransactionsExecute(int transactionIdFrom, int transactionIdTo, int etpId, bool onlyAnalysisRequired, out int totalTransactionCount, out decimal totalAmount) {

            totalAmount = 0m;
            totalTransactionCount = 0;

        }
    }
}
