// Stands in for the platform's ORM: the SQL query builders (QueryBase builds SELECT ... FROM ... WHERE ...
// ORDER BY [OFFSET ... FETCH] from overridable clause steps; QueryValue is a sub-query; ListQuery selects whole
// rows). Run builds the text and evaluates it over the store as a table (SqlText.Table); the WHERE clause is the
// query's filter written out, so the filter itself decides; anything else throws NotSupportedException naming
// the text.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace ORM.Engine
{
    public enum EnumQueryTarget { Select, Where, OrderBy }

    /// <summary>A part of a query that takes part in a clause.</summary>
    public class Querable
    {
        public Querable(object target, EnumQueryTarget clause) { Target = target; Clause = clause; }
        public object Target { get; }
        public EnumQueryTarget Clause { get; }
    }

    [Serializable]
    public abstract class QueryBase : IQuery, ISerializable
    {
        private readonly List<Querable> _querables = new List<Querable>();

        /// <summary>The query's paths are named as the entities name them (not System.IO.Path).</summary>
        [Serializable]
        public class Path : global::ORM.Engine.Path
        {
            public Path(string name) : base(name) { }
            public Path(string alias, string name) : base(alias, name) { }
            public Path(string first, string second, params string[] rest) : base(first, second, rest) { }
        }

        protected QueryBase() { }

        /// <summary>The main entity's table, the alias it is given and the condition on it.</summary>
        public string TableName { get; set; }
        public string Alias { get; set; } = "t";
        public IFilter Filter { get; set; }

        /// <summary>The most rows to return (null: all).</summary>
        public int? Limit { get; set; }

        /// <summary>The rows skipped before the first one returned, in the query's order (null: none; a page).</summary>
        public int? Offset { get; set; }

        /// <summary>The columns this query selects, as (table alias, column).</summary>
        public List<Tuple<string, string>> SelectColumns { get; } = new List<Tuple<string, string>>();

        /// <summary>Column references that an outer query took over from this one.</summary>
        public List<Tuple<string, string>> EnabledCriterionReferencesLog { get; } = new List<Tuple<string, string>>();

        public IEnumerable<Tuple<string, string>> GetSelectClauseColumnReferences() => SelectColumns;

        protected IEnumerable<Querable> GetQuerables(EnumQueryTarget clause) => _querables.Where(q => q.Clause == clause).ToList();

        /// <summary>The selected columns; none named: all columns of the main table.</summary>
        protected virtual void ParseSelectClause(CommandBuilder commandBuilder, StringBuilder sb, SqlParameterCollection parameters, ref int joinsCounter)
        {
            foreach (var c in SelectColumns) sb.AppendFormat(",[{0}].[{1}]", c.Item1, c.Item2);
            if (SelectColumns.Count == 0) sb.AppendFormat(",[{0}].*", Alias);
        }

        /// <summary>The main table under its alias, then the joins the other clauses added.</summary>
        protected virtual void AppendFromClause(CommandBuilder commandBuilder, StringBuilder sqlQueryBuilder)
        {
            sqlQueryBuilder.AppendFormat("From {0} {1} \n", TableName, Alias);
            foreach (var join in commandBuilder.Joins) sqlQueryBuilder.Append(join).Append('\n');
        }

        /// <summary>Writes the WHERE clause of a filter given as condition text; returns the number of conditions.</summary>
        protected virtual int ParseWhereCaluse(CommandBuilder commandBuilder, StringBuilder command, IFilter entityFilter, SqlParameterCollection parameters, ref int joinsCounter)
        {
            if (entityFilter == null) return 0;
            command.Append("WHERE ").Append(entityFilter).Append('\n');
            return 1;
        }

        /// <summary>Writes the ORDER BY clause: the base query has no order; a query with one overrides this step.</summary>
        protected virtual void ParseOrderByClause(CommandBuilder builder, StringBuilder sb, SqlParameterCollection parameters, ref int joinsCounter)
        {
        }

        /// <summary>The SQL text of the query and its parameters.</summary>
        public string BuildText(SqlParameterCollection parameters)
        {
            var builder = new CommandBuilder();
            var joins = 0;
            var select = new StringBuilder();
            ParseSelectClause(builder, select, parameters, ref joins);
            var sql = new StringBuilder("SELECT ");
            if (Limit != null && Offset == null) sql.Append("TOP ").Append(Limit).Append(' ');
            sql.Append(select.Length == 0 ? "*" : select.ToString().TrimStart(',')).Append('\n');
            AppendFromClause(builder, sql);
            ParseWhereCaluse(builder, sql, Filter, parameters, ref joins);
            ParseOrderByClause(builder, sql, parameters, ref joins);
            if (Offset != null)
            {
                sql.Append("OFFSET ").Append(Offset).Append(" ROWS");
                if (Limit != null) sql.Append(" FETCH NEXT ").Append(Limit).Append(" ROWS ONLY");
                sql.Append('\n');
            }
            return sql.ToString();
        }

        /// <summary>The rows of the query as a DataTable.</summary>
        public virtual object Run()
        {
            var parameters = new SqlCommand().Parameters;
            var text = BuildText(parameters);
            return SqlText.Table(text, parameters.Cast<SqlParameter>().ToDictionary(p => p.ParameterName, p => p.Value), Filter);
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("TableName", TableName);
            info.AddValue("Alias", Alias);
            info.AddValue("Limit", Limit);
            info.AddValue("Offset", Offset);
        }
    }

    /// <summary>A sub-query; CreateQueryValue makes a fresh one of the same kind.</summary>
    [Serializable]
    public abstract class QueryValue : QueryBase
    {
        protected abstract QueryValue CreateQueryValue();

        public QueryValue Copy()
        {
            var copy = CreateQueryValue();
            copy.TableName = TableName; copy.Alias = Alias; copy.Limit = Limit; copy.Offset = Offset; copy.Filter = Filter;
            return copy;
        }
    }

    /// <summary>A query that selects whole rows of its table.</summary>
    [Serializable]
    public class ListQuery : QueryBase { }
}
