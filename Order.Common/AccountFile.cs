/*
 * Links a document file to an account and an optional account transaction. Both getters look up
 * the linked order through a data service for the current user, each time they are read. Both
 * setters write the value into the state behind _info instead. AllBaseAttributes gathers this
 * type's attribute paths into one collection.
 */
using System;

using ORM.Engine;
using ORM.Engine.Logging;

namespace Order.Common
{
    /// <summary>
    /// Класс файла приложенного к расчетному счету
    /// </summary>
    [Serializable]
    public partial class AccountFile : DocumentFile
    {
        #region Properties

        /// <summary>
        /// Счет, который содержит данный файл
        /// </summary>
        public Account Account
        {
            #region Get

            get
            {
                // Nothing is cached: each read builds a new query and a filter bound to this file,
                // then returns the first order found.
                IDataService ds = DataService.GetDataService(PropertyHolder.CurrentUser());
                AccountFileDocumentOrderAccountQuery query = new AccountFileDocumentOrderAccountQuery(ds);
                return ds.RetrieveByFilter(query, new AccountFileDocumentOrderAccountFilter(this)).Orders[0];
            }

            #endregion
            #region Set

            // The value goes into the object's state under the account field; the getter does not
            // read this state back.
            set { ((IStateCarrier)_info).SetPropertyValue(OrderFields.AccountField, value); }

            #endregion
        }

        /// <summary>
        /// Розничная операция, к которой привязан данный файл
        /// </summary>
        public AccountTransaction Transaction
        {
            #region Get

            get
            {
                // This is the same per-read lookup as Account, but it uses the transaction query
                // and filter.
                IDataService ds = DataService.GetDataService(PropertyHolder.CurrentUser());
                AccountFileDocumentOrderTransactionQuery query = new AccountFileDocumentOrderTransactionQuery(ds);
                // An empty result yields null and extra matches are ignored.
                var orders = ds.RetrieveByFilter(query, new AccountFileDocumentOrderTransactionFilter(this)).Orders;
                return orders.Count > 0 ? orders[0] : null;
            }

            #endregion
            #region Set

            set { ((IStateCarrier)_info).SetPropertyValue(OrderFields.TransactionField, value); }

            #endregion
        }

        /// <summary>
        /// Получает значения всех полей замены
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                // A new collection is built on every access, so one caller's changes never reach
                // another.
                PathsCollection paths = new PathsCollection();

                paths.Add(AccountFile.DocumentNumberPath);
                paths.Add(AccountFile.DocumentDatePath);
                paths.Add(AccountFile.DescriptionPath);
                paths.Add(AccountFile.FileIdPath);
                paths.Add(AccountFile.IdPath);

                // The two link paths follow the five document paths, giving seven paths in all.
                paths.Add(AccountFile.AccountPath);
                paths.Add(AccountFile.TransactionPath);

                return paths;
            }
        }

        #endregion
    }
}
