// Stands in for the platform's date utilities (Rts.RtsDateUtils): trading days are Monday to Friday; the platform's
// calendar of holidays is not known here.
using System;

namespace Rts
{
	public static class RtsDateUtils
	{
		public static TradeDataHelper TradeDataHelper()
		{
			return new TradeDataHelper();
		}
	}

	public class TradeDataHelper
	{
		/// <summary>The date moved forward (or back, for a negative count) by whole trading days.</summary>
		public DateTime AddTradeDays(DateTime date, int days)
		{
			var step = days < 0 ? -1 : 1;
			for (var left = Math.Abs(days); left > 0;)
			{
				date = date.AddDays(step);
				if (date.DayOfWeek != DayOfWeek.Saturday && date.DayOfWeek != DayOfWeek.Sunday)
					left--;
			}
			return date;
		}
	}
}
