// Stands in for the platform's ORM: the fluent SQL builder (SQL.SELECT().FROM<T>().WHERE().Add(...)) and filter
// expressions over entity members, evaluated in memory over the stored objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ORM.Engine
{
    /// <summary>The comparison of a member with a value.</summary>
    public enum Operation { EqualTo }

    /// <summary>Conditions on entity members that all must hold.</summary>
    [Serializable]
    public class FilterExpression : IFilter
    {
        private readonly List<Func<object, bool>> _conditions = new List<Func<object, bool>>();

        internal static string MemberName(LambdaExpression member)
        {
            var body = member.Body is UnaryExpression u ? u.Operand : member.Body;
            var names = new List<string>();
            for (var m = body as MemberExpression; m != null; m = m.Expression as MemberExpression)
                names.Insert(0, m.Member.Name);
            if (names.Count == 0) throw new NotSupportedException("Not a member path: " + member);
            return string.Join(".", names);
        }

        internal static Func<object, bool> Condition(string path, Operation operation, object value)
        {
            switch (operation)
            {
                case Operation.EqualTo: return o => Criterion.Same(PathReader.Read(o, path), value);
                default: throw new NotSupportedException(operation.ToString());
            }
        }

        /// <summary>Adds the condition "member operation value".</summary>
        public FilterExpression AND<T>(Expression<Func<T, object>> member, Operation operation, object value)
        {
            _conditions.Add(Condition(MemberName(member), operation, value));
            return this;
        }

        internal void Add(IFilter filter) => _conditions.Add(filter.Match);

        public bool Match(object obj) => _conditions.All(c => c(obj));
    }

    /// <summary>Start of a SELECT built in code.</summary>
    public static class SQL
    {
        public static SqlSelect SELECT() => new SqlSelect();
    }

    public class SqlSelect
    {
        public SqlFrom<T> FROM<T>() where T : BaseObject => new SqlFrom<T>();
    }

    public class SqlFrom<T> where T : BaseObject
    {
        private readonly FilterExpression _where = new FilterExpression();

        public SqlFrom<T> WHERE() => this;
        public SqlFrom<T> AND() => this;

        /// <summary>The condition on a member of the table (the entity type T).</summary>
        public SqlFrom<T> Add(object table, Expression<Func<T, object>> member, Operation operation, object value)
        {
            _where.AND(member, operation, value);
            return this;
        }

        /// <summary>Every condition of a filter.</summary>
        public SqlFrom<T> Add(IFilter filter)
        {
            _where.Add(filter);
            return this;
        }

        /// <summary>The stored objects of T that meet the conditions, by ID.</summary>
        public List<TResult> Execute<TResult>() where TResult : BaseObject =>
            ObjectStore.All(typeof(T)).Where(_where.Match).OfType<TResult>().ToList();
    }
}
