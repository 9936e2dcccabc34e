using System;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// Counts terms over working days from a start moment. A day is a working day as its calendar day
	/// (CalendarDay) says.
	/// </summary>
	public class Calendar
	{
		private readonly DateTime _start;

		public Calendar(DateTime start)
		{
			_start = start;
		}

		public static bool IsWorkDay(DateTime date)
		{
			return CalendarDay.GetCalendarDay(date).IsWorkDay;
		}

		/// <summary>The moment the quota ends: the start moved on by the quota's number of working days.</summary>
		public DateTime GetEndDate(QuotaTime quota)
		{
			var end = _start;
			for (var left = quota.Days; left > 0; )
			{
				end = end.AddDays(1);
				if (IsWorkDay(end))
				{
					left--;
				}
			}
			return end;
		}

		/// <summary>The moment the given hours end when only the hours of working days are counted.</summary>
		public static DateTime GetAddHours(DateTime start, int hours)
		{
			var moment = start;
			var left = TimeSpan.FromHours(hours);
			while (left > TimeSpan.Zero)
			{
				var nextDay = moment.Date.AddDays(1);
				if (!IsWorkDay(moment))
				{
					moment = nextDay;
					continue;
				}
				var restOfDay = nextDay - moment;
				if (left <= restOfDay)
				{
					return moment + left;
				}
				left -= restOfDay;
				moment = nextDay;
			}
			return moment;
		}
	}

	/// <summary>A term given in days: QuotaTime.Represent.Days(3).</summary>
	public class QuotaTime
	{
		private QuotaTime(int days)
		{
			Days = days;
		}

		public int Days { get; }

		public static Representation Represent { get; } = new Representation();

		public sealed class Representation
		{
			public QuotaTime Days(int days)
			{
				return new QuotaTime(days);
			}
		}
	}

	/// <summary>A period from a start to an end moment.</summary>
	public class ValueRange
	{
		public ValueRange(DateTime start, DateTime end)
		{
			Start = start;
			End = end;
		}

		public DateTime Start { get; }

		public DateTime End { get; }

		public DateTime GetEnd()
		{
			return End;
		}
	}

	/// <summary>
	/// Builds a deadline from a start moment: CalculationOfDeadlines.CalculateFrom(start).AddHours(4).Build()
	/// gives the period from the start to the deadline; hours and days are counted on working days.
	/// </summary>
	public class CalculationOfDeadlines
	{
		private readonly DateTime _start;
		private DateTime _end;

		private CalculationOfDeadlines(DateTime start)
		{
			_start = start;
			_end = start;
		}

		public static CalculationOfDeadlines CalculateFrom(DateTime start)
		{
			return new CalculationOfDeadlines(start);
		}

		public CalculationOfDeadlines AddHours(int hours)
		{
			_end = Calendar.GetAddHours(_end, hours);
			return this;
		}

		public CalculationOfDeadlines AddWorkDays(int days)
		{
			_end = new Calendar(_end).GetEndDate(QuotaTime.Represent.Days(days));
			return this;
		}

		public ValueRange Build()
		{
			return new ValueRange(_start, _end);
		}
	}
}
