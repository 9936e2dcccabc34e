using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using ORM.Engine;
using RTS.Web.Utils;
using System.Diagnostics;

namespace Order.Common
{
    /// <summary>
    /// Календарные дни (выходные/рабочие праздничные/праздничные+начало торгов)
    /// Рабочие дни - период с понедельника по пятницу с исключениями
    /// Праздничные дни - каникульные дни, переносы рабочих дней на другие дни
    /// yellow.flag - рабочий день, в который после времени начала торгов прошло более TIMEOUT часов без активности сотрудников
    /// </summary>
    [Serializable]
    public class CalendarDay : BaseObject
    {
        private static readonly object _getNextStartTradeTimeLock = new object();

        private static readonly Dictionary<DateTime, CalendarDay> _calendarDayCache = new Dictionary<DateTime, CalendarDay>(1024);

        /// <summary>
        /// TIMEOUT жёлтого флага, часов (# chosen)
        /// </summary>
        private const int TIMEOUT = 2;

        /// <summary>
        /// This returns only a time of day for the given date's trading start, with the date part
        /// dropped. A caller that needs an instant must add it to a date.
        /// </summary>
        public static TimeSpan GetNextStartTradeTime(DateTime date)
        {
            var cd = GetCalendarDay(date);
            // A zero counter means the trading start is not shifted, so the stored start time of
            // day is returned as is.
            if (cd.StartTimeCounter == 0)
                return cd.StartTime.TimeOfDay;
            // The counter is added as raw 100-nanosecond ticks. Because it is an int, the shift
            // can be at most about 214.7 seconds. For example, a start of 09:00:00 with a counter
            // of 600,000,000 gives 09:01:00.
            TimeSpan result = TimeSpan.FromTicks(cd.StartTime.TimeOfDay.Ticks + cd.StartTimeCounter);
            // This wraps a sum that reaches past midnight back into a time of day. For example,
            // 23:59:00 plus 1,200,000,000 ticks (120 s) is 1.00069 days, which becomes 00:01:00.
            // The loop only subtracts, so a result below zero is left unchanged.
            while (result.TotalDays >= 1)
            {
                result = TimeSpan.FromTicks(result.Ticks - TimeSpan.TicksPerDay);
            }
            return result;
        }
        
        /// <summary>
        /// возвращает текущий календарный день
        /// </summary>
        public static CalendarDay GetCalendarDay(DateTime date)
        {
            lock (_getNextStartTradeTimeLock)
            {
                CalendarDay cd;
                if (!_calendarDayCache.TryGetValue(date.Date, out cd))
                {
                    cd = CreateAndSaveCalendarDay(date);
                    _calendarDayCache[date.Date] = cd;
                }
                return cd;
            }
        }
        
        /// <summary>
        /// возвращает календарные деньь в указанный период
        /// </summary>
        public static List<BaseObject> GetCalendarDayList(DateTimeOffset from, DateTimeOffset to)
        {
            var days = new List<BaseObject>();
            for (var date = from.Date; date <= to.Date; date = date.AddDays(1))
                days.Add(GetCalendarDay(date));
            return days;
        }
        
        /// <summary>
        /// вернуть следующий рабочий день спустя N рабочих дней, отсчитывая с указанного дня
        /// </summary>
        public static DateTime GetFirstWorkingDateSince(DateTime date, int days = 0)
        {
            while (days > 0)
            {
                date = date.AddDays(1);
                if (GetCalendarDay(date).IsWorkDay)
                    days--;
            }
            while (!GetCalendarDay(date).IsWorkDay)
                date = date.AddDays(1);
            return date;
        }
        
        /// <summary>
        /// проверить
        /// </summary>
        public static bool CheckYellowLevel(DateTime dateTime, int timeZome, DateTime? аctionDateTime)
        {
            return CheckYellowLevel(dateTime, timeZome, аctionDateTime ?? DateTime.MinValue);
        }
        
        /// <summary>
        /// проверить действия
        /// </summary>
        public static bool CheckYellowLevel(DateTime dateTime, int timeZome, DateTime аctionDateTime)
        {
            var local = dateTime.AddHours(timeZome);
            var cd = GetCalendarDay(local);
            if (!cd.IsWorkDay)
                return false;
            var startUtc = local.Date.Add(cd.StartTime.TimeOfDay).AddHours(-timeZome);
            var quietSince = аctionDateTime > startUtc ? аctionDateTime : startUtc;
            return dateTime - quietSince > TimeSpan.FromHours(TIMEOUT);
        }

        /// <summary>
        /// вычисление даты предупреждения на основе предоставленного времени экспирации
        /// </summary>
        internal static DateTime CalculateWarningDate(int executorTimeZone, DateTime expirationUtcDateTime)
        {
            // за один рабочий день до истечения срока, по времени исполнителя
            var local = expirationUtcDateTime.AddHours(executorTimeZone).AddDays(-1);
            while (!GetCalendarDay(local).IsWorkDay)
                local = local.AddDays(-1);
            return local.AddHours(-executorTimeZone);
        }

        /// <summary>
        /// проверка и вставка записи в БД
        /// </summary>
        private static CalendarDay CreateAndSaveCalendarDay(DateTime date)
        {
            var cd = LoadObject<CalendarDay>("Date", date.Date);
            if (cd == null)
            {
                cd = new CalendarDay
                {
                    Date = date.Date,
                    IsWorkDay = date.DayOfWeek != DayOfWeek.Saturday && date.DayOfWeek != DayOfWeek.Sunday,
                    StartTime = date.Date.Add(Параметры_площадки.Время_начала_торгов),
                    EndTime = date.Date.Add(Параметры_площадки.Время_завершения_торгов)
                };
                cd.Save();
            }
            return cd;
        }

        public static PathsCollection AllBaseAttributes { get { return null; } }
        public int ID { get; set; }

        public DateTime Date { get; set; }

        public bool IsWorkDay { get; set; }

        /// <summary>
        /// время начала торгов
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// время окончания торгов
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// счетчик времени начала торгов
        /// определяет: на сколько тикс сейчас наступают торги
        /// ничего не наступает - 0
        /// </summary>
        public int StartTimeCounter { get; set; }
    }

    /// <summary>
    /// Закон 94 или 44
    /// </summary>
    [Serializable]
    [DebuggerDisplay("ID = {ID}, Name = {Name}")]
    public partial class FederalLaw : BaseObject
    {
        /// <summary>
        /// Each law is exposed as a static property, so callers compare against these instances
        /// instead of hard-coding IDs.
        /// </summary>
        public static FederalLaw ФЗ94 { get { return GetPregeneratedObject<FederalLaw>(94); } }

        public static FederalLaw ФЗ44 { get { return GetPregeneratedObject<FederalLaw>((int)FederalLaws.FZ44); } }

        public static PathsCollection AllBaseAttributes { get { return null; } }

        /// <summary>
        /// The ID is a byte, so the law table can hold at most 256 distinct IDs.
        /// </summary>
        public byte ID { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }

    /// <summary>
    /// This is one node of the product classification tree. Parent links to the enclosing node, and
    /// Actual marks whether the code is still in use.
    /// </summary>
    [Serializable]
    public class OKPD : BaseObject
    {
        public static PathsCollection AllBaseAttributes { get { return null; } }
        public string Code { get; set; }
        public OKPD Parent { get; set; }
        public string Name { get; set; }
        public string Comment { get; set; }
        public bool Actual { get; set; }
    }

    /// <summary>
    /// Способ размещения закупки
    /// </summary>
    [Serializable]
    [DebuggerDisplay("ID = {ID}, Code = {Code}, Name = {Name}, FederalLaw = {FederalLaw.Name}")]
    public class PlacingWay : BaseObject
    {
        public static PathsCollection AllBaseAttributes { get { return null; } }

        /// <summary>
        /// The ID is long, but procurement methods are looked up by Code through GetByCode.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// код способа размещения
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// наименование способа размещения закупки
        /// Открытый аукцион в электронной форме
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Type is kept as a free string next to Code, and no rule about its values is applied
        /// here.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// к какоу закону относится спосос
        /// </summary>
        public FederalLaw FederalLaw { get; set; }

        /// <summary>
        /// применяется ли сейчас способ
        /// </summary>
        public bool Actual { get; set; }

        public ChildList Documents { get { return GetChildList<OosDocument>("PlacingWay.Documents"); } }

        /// <summary>
        /// метод возвращает сущность со сейчас актуальными атрибутами по коду
        /// </summary>
        public static PlacingWay GetByCode(string code, PathsCollection paths = null)
        {
            // Записей одного кода может быть несколько; сейчас применяется (Actual) одна из них.
            return SearchByAttributes<PlacingWay>(new System.Collections.Hashtable { { "Code", code }, { "Actual", true } }).FirstOrDefault();
        }
    }
}
