using System;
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
			// Always returns default(DateTime), which is DateTime.MinValue with Kind Unspecified
			// rather than Utc, so a caller comparing it against real deadlines will see it as the
			// earliest possible time.
			return default(DateTime);
		}

		/// <summary>
		/// This has the same parameters as GetDeadline, but findFirstWorkingDay has no default
		/// here, so every call must pass it explicitly.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static DateTime GetFinalDateTime(DateTime startEventUTCDateTime, int daysOffset, Customer customer, bool findFirstWorkingDay)
		{
			// Always returns default(DateTime), whatever the offset or customer.
			return default(DateTime);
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
			// Always returns default(DateTime), so no shift to a working day takes place.
			return default(DateTime);
		}

		/// <summary>
		/// The body returns default(DateTime) for any input.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static DateTime GetNextDayBeginningDateTime(DateTime utcDateTime, Customer customer)
		{
			return default(DateTime);
		}

		/// <summary>
		/// Возвращает максимум из переданных параметров
		/// </summary>
		/// <param name="values">сравниваемые значения</param>
		/// <returns>максимум из переданных параметров</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static DateTime? GetMaximum(params DateTime?[] values)
		{
			// Always returns null, even for a non-empty array, so callers must handle a null
			// maximum.
			return default(DateTime?);
		}

		/// <summary>
		/// The name is spelled GetMininum; callers bind to it as written. It always returns null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static DateTime? GetMininum(params DateTime?[] values)
		{
			return default(DateTime?);
		}

		/// <summary>
		/// возвращает конец дня (на основании часового пояса заказчика)
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static DateTime GetEndOfDay(this DateTime dateTime, Customer customer)
		{
			// As an extension method it can be called as date.GetEndOfDay(customer). It always
			// returns default(DateTime).
			return default(DateTime);
		}
	}
}
