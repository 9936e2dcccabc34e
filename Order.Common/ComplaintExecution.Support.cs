using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using ORM.Engine;

namespace Order.Common
{
    public partial class ComplaintExecution
    {
        /// <summary>Заказ, по которому исполняется предписание.</summary>
        public PurchaseOrder Order { get; set; }

        /// <summary>Закупка заказа.</summary>
        public Purchase Purchase
        {
            get { return Order == null ? null : Order.Purchase; }
        }

        /// <summary>
        /// The protocol types that a corrected protocol may replace, by the name that the setting
        /// "Order.Common.ComplaintExecution.CorrectTradeProtocolType" gives.
        /// </summary>
        private static IEnumerable<(string, ProtocolType)> _baseProtocolTypesToReplace
        {
            get
            {
                return new[]
                {
                    ("Протокол_рассмотрения_заявок", ProtocolType.Протокол_рассмотрения_заявок),
                    ("Протокол_подведения_итогов", ProtocolType.Протокол_подведения_итогов),
                    ("Протокол_рассмотрения_единственной_заявки", ProtocolType.Протокол_рассмотрения_единственной_заявки)
                };
            }
        }
    }

    /// <summary>
    /// Names of the reason types of a complaint execution.
    /// </summary>
    public static class ReasonTypeConstants
    {
        /// <summary>Защита ОТЗ: no complaint execution is recorded for it.</summary>
        public const string ЗащитаОТЗ = "Защита ОТЗ";
    }

    /// <summary>
    /// Names of the authority types that issue prescriptions.
    /// </summary>
    public static class OosAuthorityTypeConstants
    {
        public const string ФАС = "ФАС";
    }

    /// <summary>
    /// Results of a FAS complaint review ticket.
    /// </summary>
    public static class FAS_Complaint_Review_TicketConstants
    {
        public const string Результат_положительный = "Результат положительный";
    }

    /// <summary>
    /// The petitions of an order known by class.
    /// </summary>
    public enum KnownPetitions
    {
        СформироватьПротоколРезультатовЗаКоторыйНеОтвечаетЗаказчикИПолучитьПодписи = 1
    }

    /// <summary>
    /// Classes of the protocols of an order.
    /// </summary>
    public enum ProtocolTypeConstants
    {
        /// <summary>Протокол подведения итогов.</summary>
        ProtocolResult = 1
    }

    /// <summary>
    /// How a path expression is evaluated over several objects.
    /// </summary>
    public enum ExecutionScheme
    {
        /// <summary>Each object on its own; the first object that gives a value decides.</summary>
        Independent
    }

    /// <summary>
    /// Evaluates path expressions ("Purchase.Customer.Name") over objects.
    /// </summary>
    public class PathExpressionExecutor
    {
        public static PathExpressionExecutor Instance { get; } = new PathExpressionExecutor();

        /// <summary>
        /// The value of the path on the objects: under Independent, that of the first object on which it is not null;
        /// null when none gives one.
        /// </summary>
        public object Execute(string expression, BaseObject[] objects, ExecutionScheme scheme)
        {
            foreach (var target in objects)
            {
                object value = target;
                foreach (var name in expression.Trim().Split('.'))
                    value = value == null ? null : Member(value, name.Trim());
                if (value != null)
                    return value;
            }
            return null;
        }

        /// <summary>The object's property of that name; for a stored object without such a property, its attribute.</summary>
        public object Member(object target, string name)
        {
            var property = target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);
            if (property != null)
                return property.GetValue(target);
            var stored = target as BaseObject;
            return stored == null ? null : stored.GetValue(name);
        }
    }

    /// <summary>
    /// Checks on the values of a complaint execution.
    /// </summary>
    public static class ComplaintExecutionValueExtensions
    {
        private static readonly Regex _money = new Regex(@"\d[\d\s]*([.,]\d{1,2})?\s*(руб|р\.|₽|rub)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        /// <summary>Whether the text names a sum of money (digits followed by a currency: "1 500,00 руб.").</summary>
        public static bool HasMoney(this string text)
        {
            return !string.IsNullOrEmpty(text) && _money.IsMatch(text);
        }

        /// <summary>Whether the date was received: set and not the empty date.</summary>
        public static bool ReceivedValue(this DateTime? date)
        {
            return date.HasValue && date.Value != DateTime.MinValue;
        }
    }
}
