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
			return new ExchangeRateSelection(new Criterion[0]);
		}
	}

	/// <summary>
	/// A selection of exchange rates narrowed attribute by attribute. The rate's period is given by BeginDate and
	/// EndDate: a date selects the rates whose period holds it (an EndDate not set leaves the period open).
	/// </summary>
	public class ExchangeRateSelection
	{
		private readonly IEnumerable<Criterion> _criteria;

		public ExchangeRateSelection(IEnumerable<Criterion> criteria)
		{
			_criteria = criteria;
		}

		/// <summary>A new selection over the same rates.</summary>
		public ExchangeRateSelection NewSelect()
		{
			return new ExchangeRateSelection(_criteria);
		}

		public ExchangeRateSelection Where(string attribute, object value)
		{
			var path = new Path(attribute);
			Criterion holds;
			if (attribute == "BeginDate")
				holds = path <= value;
			else if (attribute == "EndDate")
				holds = path == null | path >= value;
			else
				holds = path == value;
			return new ExchangeRateSelection(_criteria.Concat(new[] { holds }).ToList());
		}

		/// <summary>The first rate selected, or null.</summary>
		public T GetT<T>() where T : ExchangeRate
		{
			var rates = new BaseCollection<T>();
			rates.SetFilter(new Filter(_criteria.ToArray()));
			return BaseObject.GetCollection(rates, new PathsCollection()).FirstOrDefault();
		}
	}
}
