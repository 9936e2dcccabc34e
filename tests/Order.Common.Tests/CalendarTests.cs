using System;
using Order.Common.Logic;
using Xunit;

namespace Order.Common.Tests
{
	public class CalendarTests
	{
		[Fact]
		public void Deadline_OfWorkingDays_SkipsStoredHolidayAndCountsWorkingSaturday()
		{
			var monday = new DateTime(2041, 3, 4);
			new CalendarDay { Date = monday.AddDays(2), IsWorkDay = false }.Save();
			new CalendarDay { Date = monday.AddDays(5), IsWorkDay = true }.Save();

			// Tuesday, Thursday, Friday and the working Saturday.
			Assert.Equal(monday.AddDays(5), CalendarDay.GetFirstWorkingDateSince(monday, 4));
			// Sunday is not stored: the default rule makes it a day off.
			Assert.Equal(monday.AddDays(7), CalendarDay.GetFirstWorkingDateSince(monday.AddDays(6)));
			// The contract's conclusion deadline counts through the same calendar.
			Assert.Equal(monday.AddDays(3).AddHours(10), new Contract().CalculateDeadlineForConclusionState(monday.AddDays(1).AddHours(10)));
			// Four working days from Monday noon in Moscow end with the working Saturday's last second there, in UTC.
			var customer = new Customer { Name = "Заказчик 25", TimeZone = TimeZone.ZoneMsk };
			Assert.Equal(monday.AddDays(5).AddHours(21).AddSeconds(-1), DateTimeLogic.GetDeadline(monday.AddHours(9), 4, customer));
			Assert.Equal(3, CalendarDay.GetCalendarDayList(monday.AddDays(5), monday.AddDays(7)).Count);
		}

		[Fact]
		public void PlatformSettings_ReadTheirStoredRows()
		{
			new Value { Name = "NDS", DecimalValue = 20m }.Save();
			new Value { Name = "IsShowAutoTorg", BitValue = true }.Save();

			Assert.Equal(20m, Value.NDS.DecimalValue);
			Assert.Same(Value.NDS, Value.FetchByName("NDS"));
			Assert.True(Value.IsShowAutoTorg);
		}
	}
}
