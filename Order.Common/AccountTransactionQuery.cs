using ORM.Engine;
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.ExceptionServices;
using ZENTANO.Common.Config.Util.Extensions;
using static BaseTrade.CommonServices.AccountingServiceConstants.TableNames;
using static BaseTrade.CommonServices.AccountingServiceConstants.DatabaseMapping;
using System.Runtime.CompilerServices;
using static BaseTrade.CommonServices.AccountingServiceConstants.ViewNames;


namespace Order.Common
{
    /// <summary>
    /// Универсальный класс для запроса транзакций по лицевому счету
    /// </summary>
    [Serializable]
    public partial class AccountTransactionQuery : QueryBase, IQuery
    {
        
      
        public EnumUserType UserType { get; set; }

        /// <summary>
        /// Тип запроса
        /// </summary>
        public EnumQueryKind QueryKind { get; set; }
        
        /// <summary>
        /// Фильтр по лицевому счету
        /// </summary>
        public IFilter AccountFilter { get; set; } 

        /// <summary>
        /// Фильтр по лицевому счету внутреннего перевода
        /// </summary>
        public IFilter DestinationAccountFilter { get; set; }

        /// <summary>
        /// Количество записей на странице
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// Номер страницы
        /// </summary>
        public int PageNumber { get; set; }

        #region ISerializable members

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		#endregion
        object IQuery.Run()
        {
            // Only the Base and Union kinds are handled; any other value of QueryKind ends in an
            // exception rather than an empty result.
            if (QueryKind == EnumQueryKind.Base)
            {
                return base.Run();
            }
            else if (QueryKind == EnumQueryKind.Union)
            {
                // A combined query is not run directly: CreateQuery builds a separate query object
                // and its result is returned.
                return CreateQuery().Run();
            }

            throw new Exception("Не реализован механизм формирования запроса данного типа");
        }

        /// <summary>
        /// Устанавливает корректные имена колонок в результирующей части выборки
        /// </summary>
        protected override void ParseSelectClause(CommandBuilder commandBuilder, StringBuilder sb, SqlParameterCollection parameters, ref int joinsCounter)
        {
            // The base select list always comes first. The trader columns follow it only for a
            // plain, unpaged query issued by a trader, so a paged or combined query never carries
            // the external system order columns.
            base.ParseSelectClause(commandBuilder, sb, parameters, ref joinsCounter);
            if (Limit == null
                && QueryKind == EnumQueryKind.Base
                && UserType == EnumUserType.Trader)
            {
                // Each column starts with a leading comma, so this text relies on earlier select
                // output already holding at least one column.
                sb.AppendFormat(",[Ord_EXTERNAL_SYSTEM_ORDERS].[{0}] as [{1}]\n",
                    ExternalSystemOrderId,
                    DataTableColumnName.ExternalSystemOrderId);

                // Получение имени внешней системы
                sb.AppendFormat(",[Ord_EXTERNAL_SYSTEM_ORDERS].[EXTERNALSYSTEMSERVICENAME] as [{0}]\n",
                    DataTableColumnName.ExternalServiceName);

                // Заказ внешней системы - по идентификатору заказа транзакции (может отсутствовать)
                commandBuilder.AddJoin(string.Format("LEFT JOIN [{0}] [{0}] ON [{0}].[{1}] = [{2}].[{1}]",
                    Ord_EXTERNAL_SYSTEM_ORDERS.Alias, ExternalSystemOrderId, Alias));
                joinsCounter++;
            }
        }

      

        /// <summary>
        /// DataTable Columns Names
        /// </summary>
        public static partial class DataTableColumnName
        {
            /// <summary>
            /// The static constructor fills the column name fields once, before the first use of
            /// any member of this nested class.
            /// </summary>
            static DataTableColumnName()
            {
                // The owner name and INN columns are addressed through a path over the requisites
                // alias and the account-requisite link alias.
                RequisiteOwnerName = (string)new Path(Ord_REQUISITES.Alias, Ord_ACC_REQ_LINKS.Alias, Ord_CLIENTS.RequisiteOwnerName);
                RequisiteOwnerINN = (string)new Path(Ord_REQUISITES.Alias, Ord_ACC_REQ_LINKS.Alias, Ord_CLIENTS.RequisiteOwnerINN);

                ExternalSystemOrderId = Ord_ORDERS.EXTERNALSYSTEMORDERID;
                ExternalServiceName = (string)new Path(Ord_EXTERNAL_SYSTEM_ORDERS.Alias, Ord_EXTERNAL_SYSTEM_ORDERS.EXTERNALSYSTEMSERVICENAME);
                
            }
        }
        /// <summary>
        /// Класс для представления вспомогательного запроса
        /// </summary>
        [Serializable]
        public class AccountTransactionSubQuery : QueryValue
        {
            /// <summary>
            ///  Тип пользователя счета
            /// </summary>
            public EnumUserType UserType { get; set; }
            /// <summary>
            /// Парсит блок where
            /// </summary>
            protected override int ParseWhereCaluse(CommandBuilder commandBuilder, StringBuilder command, IFilter entityFilter, SqlParameterCollection parameters, ref int joinsCounter)
            {
                var whereCouter = base.ParseWhereCaluse(commandBuilder, command, entityFilter, parameters, ref joinsCounter);

                return whereCouter;
            }
            /// <summary>
            /// The copy takes UserType over, so cloned subqueries keep the same user type.
            /// </summary>
            protected override QueryValue CreateQueryValue()
            {
                return new AccountTransactionSubQuery()
                {
                    UserType = UserType
                };
            }


        }
        /// <summary>
        /// Класс для представления запроса на получение данных из представления
        /// </summary>
        [Serializable]
        public class AccountTransactionViewQuery : QueryValue
        {
            /// <summary>
            /// Тип запрашиваемого представления
            /// </summary>
            public AccountTransactionViewType ViewType
            {
                get;
                set;
            }
            /// <summary>
            /// The order of the rows
            /// </summary>
            public System.Collections.Generic.IEnumerable<OrderByItem> OrderByItems { get; set; }
            /// <summary>
            /// Отрабатывает секцию Select запроса
            /// </summary>
            protected override void ParseSelectClause(CommandBuilder commandBuilder, StringBuilder sb, SqlParameterCollection parameters, ref int joinsCounter)
            {
                var querables = GetQuerables(EnumQueryTarget.Select);
                foreach (var qx in querables)
                {
                    // Every select target is cast to QueryBase, so a target of any other type
                    // throws here.
                    var x = (QueryBase)qx.Target;
                    // A list query takes all columns of the chosen view; any other target takes
                    // only its own select column references.
                    if(x is ListQuery)
                    {
                        // The view is named by its alias t from the FROM clause.
                        sb.Append(",[t].* \n");
                    }
                    else
                    {
                        foreach (var y in x.GetSelectClauseColumnReferences())
                        {
                            sb.AppendFormat(",[{0}].[{1}]", y.Item1, y.Item2);
                            // A reference whose table name equals the target's alias is recorded
                            // in the target's criterion log.
                            if (x.Alias == y.Item1)//criteria from this query?
                                x.EnabledCriterionReferencesLog.Add(y);

                        }
                    }
                }
            }

            /// <summary>
            /// Построить конструкцию FROM 
            /// </summary>
            /// <param name="commandBuilder">commandBuilder</param>
            /// <param name="sqlQueryBuilder">sqlQueryBuilder</param>
            protected override void AppendFromClause(CommandBuilder commandBuilder, StringBuilder sqlQueryBuilder)
			{


				// The view is always given the alias t; when GetFromClauseForView returns null,
				// this text carries no view name.
				sqlQueryBuilder.AppendFormat("From {0} t \n", GetFromClauseForView());


			}
            /// <summary>
            /// Парсит блок where
            /// </summary>
            protected override int ParseWhereCaluse(CommandBuilder commandBuilder, StringBuilder command, IFilter entityFilter, SqlParameterCollection parameters, ref int joinsCounter)
            {
                var whereCouter = base.ParseWhereCaluse(commandBuilder, command, entityFilter, parameters, ref joinsCounter);

                return whereCouter;
            }
            /// <summary>
            /// Построить конструкцию Order By 
            /// </summary>
            /// <param name="builder">Построитель запросов</param>
            /// <param name="sb">Строка SQL</param>
            /// <param name="parameters">Входные параметры IQuery или run-time более позднего связывания</param>
            /// <param name="joinsCounter">Счетчик join'ов (для построения таблиц)</param>
            protected override void ParseOrderByClause(CommandBuilder builder, StringBuilder sb, System.Data.SqlClient.SqlParameterCollection parameters, ref int joinsCounter)
            {
                // The order items name columns of the view, qualified like the select list.
                var items = (OrderByItems ?? new OrderByItem[0]).ToList();
                if (items.Count > 0)
                    sb.AppendFormat("ORDER BY {0} \n", string.Join(", ", items.Select(x => string.Format("[t].[{0}]{1}", x.Field, x.Descending ? " DESC" : ""))));
            }
            /// <summary>
            /// The copy takes ViewType over, so cloned queries read from the same view.
            /// </summary>
            protected override QueryValue CreateQueryValue()
            {
                return new AccountTransactionViewQuery()
                {
                    ViewType = ViewType
                };
            }
            /// <summary>
            /// Задает имя представления
            /// </summary>
            private string GetFromClauseForView()
            {
                // Each known view type maps to one view table; any other value yields null.
                switch (ViewType)
                {
                    case AccountTransactionViewType.AccountTransactionViewFirst:
                        return Ord_V_ACCOUNT_TRANSACTIONS_SRC.GetInstance().TableName;
                    case AccountTransactionViewType.AccountTransactionViewSecond:
                        return Ord_V_ACC_TRANSACTIONS_SRC.GetInstance().TableName;
                    default:
                        return null;
                }
            }
        }
    }
}
