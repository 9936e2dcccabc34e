using System;
using System.Linq;
using ORM.Common;
using ORM.Engine.Fetchers;
using ORM.Engine.Filters;
using ORM.Engine.OrderBy;
using ORM.Engine.Paginations;
using ORM;

namespace Order.Common.Logic
{
	/// <summary>
	/// The Customer argument sets the time zone; all inputs and outputs are documented as UTC.
	/// </summary>
	public static class DateTimeLogic
	{
		/// <summary>
		/// Советует дату дедлайна. Учитывает только рабочие дни. Использует часовой пояс заказчика
		/// </summary>
		/// <param name="startEventUTCDateTime">Время начала, в UTC</param>
		/// <param name="daysOffset">Количество дней, прибавляемое к начальному времени</param>
		/// <param name="customer">заказчик</param>
		/// <returns>Возвращает время в UTC</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static DateTime GetDeadline(DateTime startEventUTCDateTime, int daysOffset, Customer customer, bool findFirstWorkingDay = true)
		{
			// The deadline is the end of the final day in the customer's zone.
			return GetFinalDateTime(startEventUTCDateTime, daysOffset, customer, findFirstWorkingDay).GetEndOfDay(customer);
		}

		/// <summary>
		/// The start moved on by daysOffset working days in the customer's zone, keeping the time of
		/// day. With findFirstWorkingDay the count starts from the first working day on or after the
		/// start. findFirstWorkingDay has no default here, so every call must pass it explicitly.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static DateTime GetFinalDateTime(DateTime startEventUTCDateTime, int daysOffset, Customer customer, bool findFirstWorkingDay)
		{
			DateTime local = customer.GetLocalDateTime(startEventUTCDateTime);
			DateTime day = findFirstWorkingDay ? CalendarDay.GetFirstWorkingDateSince(local.Date) : local.Date;
			return customer.GetUTCDateTime(CalendarDay.GetFirstWorkingDateSince(day, daysOffset).Add(local.TimeOfDay));
		}

		/// <summary>
		/// Советует дату дедлайна. Если результат попадает на нерабочие дни, переносит на ближайший рабочий день. Учитывает только рабочие дни. Использует часовой пояс заказчика
		/// </summary>
		/// <param name="startEventUTCDateTime">Время начала, в UTC</param>
		/// <param name="daysOffset">Количество дней, прибавляемое к начальному времени</param>
		/// <param name="customer">заказчик</param>
		/// <returns>Возвращает время в UTC</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static DateTime GetDeadlineConsideringOnlyWorkingDays(DateTime startEventUTCDateTime, int daysOffset, Customer customer)
		{
			// The days are counted from the start's own day; the result is always a working day.
			return GetDeadline(startEventUTCDateTime, daysOffset, customer, false);
		}

		/// <summary>
		/// The beginning of the next day in the customer's zone, in UTC.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static DateTime GetNextDayBeginningDateTime(DateTime utcDateTime, Customer customer)
		{
			return customer.GetUTCDateTime(customer.GetLocalDateTime(utcDateTime).Date.AddDays(1));
		}

		/// <summary>
		/// Возвращает максимум из переданных параметров
		/// </summary>
		/// <param name="values">сравниваемые значения</param>
		/// <returns>максимум из переданных параметров</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static DateTime? GetMaximum(params DateTime?[] values)
		{
			// Null values are skipped; null when there is no value at all.
			return values.Max();
		}

		/// <summary>
		/// The name is spelled GetMininum; callers bind to it as written. Null values are skipped.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static DateTime? GetMininum(params DateTime?[] values)
		{
			return values.Min();
		}

		/// <summary>
		/// возвращает конец дня (на основании часового пояса заказчика)
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static DateTime GetEndOfDay(this DateTime dateTime, Customer customer)
		{
			// As an extension method it can be called as date.GetEndOfDay(customer). The last
			// second of the customer's day, in UTC.
			return GetNextDayBeginningDateTime(dateTime, customer).AddSeconds(-1);
		}
	}
}
