using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	public partial class ExchangeRate
	{
		/// <summary>All stored exchange rates, to be narrowed by a selection.</summary>
		private static ExchangeRateSelection Все()
		{
			return new ExchangeRateSelection(SearchByAttributes<ExchangeRate>());
		}
	}

	/// <summary>
	/// A selection of exchange rates narrowed attribute by attribute. The rate's period is given by BeginDate and
	/// EndDate: a date selects the rates whose period holds it (an EndDate not set leaves the period open).
	/// </summary>
	public class ExchangeRateSelection
	{
		private readonly IEnumerable<ExchangeRate> _rows;

		public ExchangeRateSelection(IEnumerable<ExchangeRate> rows)
		{
			_rows = rows;
		}

		/// <summary>A new selection over the same rates.</summary>
		public ExchangeRateSelection NewSelect()
		{
			return new ExchangeRateSelection(_rows);
		}

		public ExchangeRateSelection Where(string attribute, object value)
		{
			Func<ExchangeRate, bool> holds;
			if (attribute == "BeginDate")
				holds = r => PathReader.Read(r, attribute) is DateTime begin && begin <= (DateTime)value;
			else if (attribute == "EndDate")
				holds = r => !(PathReader.Read(r, attribute) is DateTime end) || end >= (DateTime)value;
			else
				holds = r => Criterion.Same(PathReader.Read(r, attribute), value);
			return new ExchangeRateSelection(_rows.Where(holds).ToList());
		}

		/// <summary>The first rate selected, or null.</summary>
		public T GetT<T>() where T : ExchangeRate
		{
			return _rows.OfType<T>().FirstOrDefault();
		}
	}
}
