using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// A column of a table model (FModel.X.column): the table's column name and the attribute the
	/// wrapper keeps its value under (the wrapper's property name), so paths and criteria on the
	/// property name read it.
	/// </summary>
	[Serializable]
	public class FModelAttribute : Path
	{
		public FModelAttribute(string column, string attribute) : base(attribute) { Column = column; }

		public string Column { get; }
	}

	/// <summary>The model of one table: its columns (public FModelAttribute fields) and its rows of type T.</summary>
	public abstract class FModelTable<T> where T : BaseObject
	{
		/// <summary>The paths of all the table's columns, in declaration order.</summary>
		public PathsCollection Attributes()
		{
			return new PathsCollection(GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
				.Where(f => f.FieldType == typeof(FModelAttribute))
				.Select(f => (Path)f.GetValue(this)));
		}

		/// <summary>The stored rows that the query selects.</summary>
		public List<T> ToList(FModelQuery query)
		{
			var rows = new BaseCollection<T>();
			rows.SetFilter(new Filter(query.Criterion));
			return BaseObject.GetCollection(rows, Attributes()).ToList();
		}
	}

	/// <summary>Reads and writes the values of a table model's columns on a wrapper object.</summary>
	public static class FModelValues
	{
		public static object Read(BaseObject target, FModelAttribute attribute)
		{
			return target.GetValue(attribute.Name);
		}

		/// <summary>Stores the value and gives it back, as an assignment does.</summary>
		public static object Write(BaseObject target, FModelAttribute attribute, object value)
		{
			target.SetValue(attribute.Name, value);
			return value;
		}
	}

	/// <summary>Queries over table models: M.Q().ANY(row => row.kod_l &lt;= code &amp;&amp; row.kod_r &gt;= code).</summary>
	public static class M
	{
		public static FModelQuery Q() { return new FModelQuery(); }
	}

	/// <summary>A selection of rows: a row is selected when any of the given conditions holds for it.</summary>
	public class FModelQuery
	{
		private readonly List<FModelCondition> _conditions = new List<FModelCondition>();

		/// <summary>
		/// Adds a condition written over a row whose members are the row's attributes by name; the
		/// condition is built once, then tested on each row.
		/// </summary>
		public FModelQuery ANY(Func<dynamic, object> condition)
		{
			var built = condition(new FModelRow()) as FModelCondition;
			if (built == null)
				throw new ArgumentException("The condition must compare the row's attributes", "condition");
			_conditions.Add(built);
			return this;
		}

		/// <summary>The conditions joined by OR (the query needs one at least).</summary>
		public Criterion Criterion
		{
			get { return _conditions.Select(c => c.Criterion).Aggregate((a, b) => a | b); }
		}
	}

	/// <summary>The row a query condition is written over: each member is the column of that name.</summary>
	public class FModelRow : DynamicObject
	{
		public override bool TryGetMember(GetMemberBinder binder, out object result)
		{
			result = new FModelColumn(binder.Name);
			return true;
		}
	}

	/// <summary>A column inside a query condition; comparing it with a value gives a condition.</summary>
	public class FModelColumn
	{
		public FModelColumn(string name) { Name = name; }

		public string Name { get; }

		private static FModelCondition Make(FModelColumn c, object value, CriterionOperator op)
		{
			return new FModelCondition(Criterion.Create(c.Name, value, op));
		}

		public static FModelCondition operator <(FModelColumn c, object value) { return Make(c, value, CriterionOperator.Less); }
		public static FModelCondition operator >(FModelColumn c, object value) { return Make(c, value, CriterionOperator.Greater); }
		public static FModelCondition operator <=(FModelColumn c, object value) { return Make(c, value, CriterionOperator.LessOrEqual); }
		public static FModelCondition operator >=(FModelColumn c, object value) { return Make(c, value, CriterionOperator.GreaterOrEqual); }
	}

	/// <summary>A condition on a row; &amp;&amp; and || join conditions (both sides are always built).</summary>
	public class FModelCondition
	{
		public FModelCondition(Criterion criterion) { Criterion = criterion; }

		public Criterion Criterion { get; }

		public static FModelCondition operator &(FModelCondition a, FModelCondition b) { return new FModelCondition(a.Criterion & b.Criterion); }
		public static FModelCondition operator |(FModelCondition a, FModelCondition b) { return new FModelCondition(a.Criterion | b.Criterion); }
		public static bool operator true(FModelCondition c) { return false; }
		public static bool operator false(FModelCondition c) { return false; }
	}
}
