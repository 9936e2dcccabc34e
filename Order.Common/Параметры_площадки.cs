/*
 * Gathers the platform's settings and deadline rules in one static class. String settings are read
 * from the application configuration on every access and fall back to an empty string, with two
 * exceptions: Код_ООС falls back to "undefined", and Код_площадки_для_ООС falls back to Код_ООС.
 * The time-of-day and extension spans are parsed from configuration or take fixed defaults. The
 * nested Срок_дней_до.Окончания_приема_заявок rules map a sum to a count of days through inclusive
 * thresholds. The date helpers build on them: the review deadline calls one of those rules, and
 * two rules check Код_площадки_для_ООС before looking at the sum.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using BaseTrade.Public.CommonServices.Infrastructures.Localization.Services;
using Order.Common.Config;
using Order.Common.Distribution;
using RestApiService.Client;
using Rts;
using Rts.Web.Classes.Security;
using Rts.Web.ClientReports.ReportServices;
using Rts.Web.ServiceProxy;
using Rts.Web.ServiceProxy.RestApiService.Client;
using SecurityService;
using SecurityService.Contract;

using EMP.Core;
using Rts.Web.ServiceProxy.RestApiService.Client.Notification;
using infrastructure.Logging;
using infrastructure.DataAccess;
using infrastructure.DependencyInjection;
using rts.Email;
using infrastructure.Misc;
using ORM.Engine.Query.Filters;
using System.Net.Mail;
using BaseTrade.Public.CommonServices.Contracts;
using BaseTrade.Public.CommonServices.Contracts.Messages.WithAttributes.Request;
using Rts.Web.Classes;
using System.Transactions;

namespace Order.Common
{
    public static class Параметры_площадки
    {
        /// <summary>
        /// Added with AddYears to the accreditation date in
        /// Вычислить_Срок_истечения_аккредитации_участника, so the time of day is kept.
        /// </summary>
        public const int Срок_действия_аккредитации_участника_лет = 3;
        public const int Срок_до_истечения_аккредитации_запрещающий_участие_в_торгах_месяцев = 3;

        // Код_ООС
        // код площадки в списке площадок на портале ЕИС
        static public string Код_ООС
        {
            // NoInlining stops the JIT from inlining this accessor; every method and property
            // accessor in the class carries the same attribute.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string name;
                // Nothing is cached: each read queries the configuration, and a missing key yields
                // "undefined" rather than an empty string, which Код_площадки_для_ООС inherits
                // through its fallback.
                return AppConfigHelper.TryReadStringSetting("Код_ООС", out name) ? name : "undefined";
            }
        }

        // Код_ООС_Export_MODE
        // Стоить ли для площадки выполнять механизм Экспорт в ООС
        static public string Код_ООС_Export_MODE
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value;
                // The setting is returned as raw text; nothing here parses it into a flag, and a
                // missing key gives an empty string.
                return AppConfigHelper.TryReadStringSetting("Код_ООС_Export_MODE", out value) ? value : string.Empty;
            }
        }

        // Код_площадки_для_ООС
        static public string Код_площадки_для_ООС
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string name;
                // Falls back to Код_ООС, so the lookup chain is this key, then the Код_ООС key,
                // then "undefined"; with neither key set the result is "undefined".
                return AppConfigHelper.TryReadStringSetting("Код_площадки_для_ООС", out name) ? name : Код_ООС;
            }
        }

        static public string TPIndexName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Only the BEE and EV3 environments yield a name; any other value of
                // Current_Config.Target_Enviroment gives an empty string.
                switch (Current_Config.Target_Enviroment)
                {
                    case TargetEnviroment.BEE:
                        return "Bee";
                    case TargetEnviroment.EV3:
                        return "EV3";
                    default:
                        return string.Empty;
                }
            }
        }

        static public string BankType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value;
                return AppConfigHelper.TryReadStringSetting("BankType", out value) ? value : string.Empty;
            }
        }

        static public string TradeCodeC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value;
                return AppConfigHelper.TryReadStringSetting("TradeCodeC", out value) ? value : string.Empty;
            }
        }

        static public string Registrator_TP_ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value;
                return AppConfigHelper.TryReadStringSetting("Registrator_TP_ID", out value) ? value : string.Empty;
            }
        }

        /// <summary>
        /// The nested classes hold no state and only group static rules by name.
        /// </summary>
        public class Срок_дней_до
        {
            public class Окончания_приема_заявок
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                static public int Разрешающий_внесения_изменений_в_лот(decimal sum)
                {
                    // Thresholds are inclusive: 250000 gives 2, 250000.01 gives 4, 300000000 gives
                    // 4, and anything above that gives 9; zero and negative sums fall into the
                    // first bracket.
                    if (sum <= 250000)
                        return 2;
                    if (sum <= 300000000)
                        return 4;
                    return 9;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                static public int Разрешающий_внесения_пояснений_в_документацию(decimal sum)
                {
                    // Four inclusive brackets: up to 3000000 gives 2, up to 100000000 gives 3, up
                    // to 300000000 gives 7, and above that 8; a sum of exactly 100000000 gives 3.
                    if (sum <= 3000000)
                        return 2;
                    if (sum <= 100000000)
                        return 3;
                    if (sum <= 300000000)
                        return 7;
                    return 8;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                static public int Разрешающий_отклонение_лота(decimal sum)
                {
                    // Same bounds as Разрешающий_внесения_изменений_в_лот, except that the lowest
                    // bracket gives 1 instead of 2; e.g. 1000000 gives 4.
                    if (sum <= 250000)
                        return 1;
                    if (sum <= 300000000)
                        return 4;
                    return 9;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                static public int Для_Формировании_лота(decimal sum)
                {
                    // When the configured Код_площадки_для_ООС equals Брокерский_сервер.ЭТП_ШАГ,
                    // the sum is ignored and no days are required; this reads the configuration on
                    // each call.
                    if (Параметры_площадки.Код_площадки_для_ООС == Брокерский_сервер.ЭТП_ШАГ)
                        return 0;

                    // Otherwise the brackets match those of
                    // Разрешающий_внесения_пояснений_в_документацию: e.g. 150000000 passes the
                    // first two checks and returns 7.
                    if (sum <= 3000000)
                    {
                        return 2;
                    }
                    if (sum <= 100000000)
                    {
                        return 3;
                    }
                    if (sum <= 300000000)
                    {
                        return 7;
                    }
                    return 8;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                static public int Для_Изменения_лота(decimal sum)
                {
                    // Same platform check as Для_Формировании_лота: a match returns 0 before any
                    // threshold is tested.
                    if (Параметры_площадки.Код_площадки_для_ООС == Брокерский_сервер.ЭТП_ШАГ)
                        return 0;

                    // The remaining brackets equal those of Разрешающий_отклонение_лота: up to
                    // 250000 gives 1, up to 300000000 gives 4, and above that 9.
                    if (sum <= 250000)
                    {
                        return 1;
                    }
                    if (sum <= 300000000)
                    {
                        return 4;
                    }
                    return 9;
                }
            }
        }

        static public string ReductionPrefix
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value;
                return AppConfigHelper.TryReadStringSetting("ReductionPrefix", out value) ? value : string.Empty;
            }
        }

        /// <summary>
        /// WebSite and WebSiteSecure read separate keys; neither value is derived from the other,
        /// and each is empty when its key is missing.
        /// </summary>
        static public string WebSite
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value;
                return AppConfigHelper.TryReadStringSetting("WebSite", out value) ? value : string.Empty;
            }
        }

        static public string WebSiteSecure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value;
                return AppConfigHelper.TryReadStringSetting("WebSiteSecure", out value) ? value : string.Empty;
            }
        }

        static public string WebSiteName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value;
                return AppConfigHelper.TryReadStringSetting("WebSiteName", out value) ? value : string.Empty;
            }
        }

        static public string Web223Site
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value;
                // The configuration key here, "FZ-223.WebSite", differs from the property name, as
                // does the key read by Web223SiteName.
                return AppConfigHelper.TryReadStringSetting("FZ-223.WebSite", out value) ? value : string.Empty;
            }
        }

        static public string Web223SiteName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value;
                return AppConfigHelper.TryReadStringSetting("FZ-223.WebSiteName", out value) ? value : string.Empty;
            }
        }

        static public string ParticipantWebSite
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value;
                return AppConfigHelper.TryReadStringSetting("ParticipantWebSite", out value) ? value : string.Empty;
            }
        }

        static public string CustomerWebSite
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value;
                return AppConfigHelper.TryReadStringSetting("CustomerWebSite", out value) ? value : string.Empty;
            }
        }

        static public string OosIntegrationSupportEMail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return AppConfigHelper.TryReadStringSetting("OOSSupportEMail", out var value) ? value : string.Empty; }
        }

        static public string WebSiteOTCEMail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value;
                return AppConfigHelper.TryReadStringSetting("WebSiteOTCEMail", out value) ? value : string.Empty;
            }
        }

        static public string WebSiteEMail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value;
                return AppConfigHelper.TryReadStringSetting("WebSiteEMail", out value) ? value : string.Empty;
            }
        }

        static public string WebSitePhone
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value;
                return AppConfigHelper.TryReadStringSetting("WebSitePhone", out value) ? value : string.Empty;
            }
        }

        static public string WebSiteAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value;
                return AppConfigHelper.TryReadStringSetting("WebSiteAddress", out value) ? value : string.Empty;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public DateTime Вычислить_Срок_истечения_аккредитации_участника(DateTime дата_аккредитации)
        {
            return дата_аккредитации.AddYears(Срок_действия_аккредитации_участника_лет);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public DateTime Вычислить_Максимальный_срок_рассмотрения_заявки(DateTime дата_окончания_приема_заявок)
        {
            // With a sum of 0 the rule returns its lowest bracket, 2 days under the current
            // thresholds, so the AddDays branch below is the one taken; e.g. a deadline at 18:00
            // gives 18:00 two days later.
            int дней = Срок_дней_до.Окончания_приема_заявок.Разрешающий_внесения_пояснений_в_документацию(0);
            // Fewer than 3 days are added as calendar days and keep the time of day. 3 or more are
            // counted as working days of the calendar from the date, and the time is dropped.
            return дней < 3 ? дата_окончания_приема_заявок.AddDays(дней) : CalendarDay.GetFirstWorkingDateSince(дата_окончания_приема_заявок.Date, дней);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public DateTime Вычислить_Срок_проведения_аукциона(DateTime дата_рассмотрения_заявки)
        {
            // The auction is set one minute after the review date, keeping the same day unless
            // that minute crosses midnight.
            return дата_рассмотрения_заявки.AddMinutes(1);
        }

        static public TimeSpan Время_на_которое_продляются_торги
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value;
                // Only a missing key gives the 15-minute default; a present value that
                // TimeSpan.Parse can't read throws FormatException instead of falling back.
                return AppConfigHelper.TryReadStringSetting("Время_на_которое_продляются_торги", out value) ? TimeSpan.Parse(value) : TimeSpan.FromMinutes(15);
            }
        }

        static public TimeSpan Время_начала_торгов
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value;
                // The value is parsed as a TimeSpan, e.g. "09:30" gives 9 h 30 min, but a bare
                // "10" parses as ten days, not ten hours; a missing key gives 10:00.
                return AppConfigHelper.TryReadStringSetting("Время_начала_торгов", out value) ? TimeSpan.Parse(value) : new TimeSpan(10, 0, 0);
            }
        }

        static public TimeSpan Время_завершения_торгов
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value;
                // Parsed the same way as Время_начала_торгов, with 17:00 as the default when the
                // key is missing.
                return AppConfigHelper.TryReadStringSetting("Время_завершения_торгов", out value) ? TimeSpan.Parse(value) : new TimeSpan(17, 0, 0);
            }
        }
    }
}
