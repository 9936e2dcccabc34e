using System;
using System.Collections;
using ORM.Engine;
using Order.Common.Commands.CustomParameterCommands;

namespace Order.Common
{
    /// <summary>
    /// Атрибуты процедуры, которыми пользуются события календаря: вид отмены, вид блокировки,
    /// пользовательские параметры, сообщение о банкротстве и события процедуры.
    /// </summary>
    public partial class Reduction
    {
        /// <summary>Вид отмены процедуры</summary>
        public ReductionCancelType CancelType { get { return GetObjectRef<ReductionCancelType>(); } set { SetObjectRef(value); } }

        /// <summary>Вид блокировки процедуры</summary>
        public ReductionBlockType BlockType { get { return GetObjectRef<ReductionBlockType>(); } set { SetObjectRef(value); } }

        /// <summary>Пользовательские параметры процедуры (значения по имени параметра)</summary>
        public IDictionary CustomParameters { get { return GetPropertyValue<IDictionary>(); } set { SetPropertyValue(value); } }

        /// <summary>Пользовательские параметры процедуры с чтением типизированных значений</summary>
        public ParsedCustomParameters CustomParametersParsed { get { return new ParsedCustomParameters(CustomParameters); } }

        /// <summary>Вид сообщения о банкротстве, к которому относится процедура (null - нет)</summary>
        public string BankruptcyMessage { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }

        /// <summary>События календаря по процедуре</summary>
        public ChildList<CalendarEvent> CalendarEvents { get { return new ChildList<CalendarEvent>(this, "Reduction"); } }
    }

    /// <summary>
    /// Вид отмены процедуры (строка справочника).
    /// </summary>
    [Serializable]
    public class ReductionCancelType : BaseObject
    {
        public int ID { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Вид блокировки процедуры (строка справочника, см. ValvatraOoReductionBlockType).
    /// </summary>
    [Serializable]
    public class ReductionBlockType : BaseObject
    {
        public int ID { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Пользовательские параметры объекта (значения по имени параметра) с типизированным чтением.
    /// </summary>
    public class ParsedCustomParameters
    {
        private readonly IDictionary _values;

        public ParsedCustomParameters(IDictionary values)
        {
            _values = values;
        }

        /// <summary>
        /// Значение параметра как дата; null, если параметр не задан (при required - исключение).
        /// </summary>
        public DateTime? GetDateTimeValue(CustomParameterName name, bool required)
        {
            var key = name.ToString();
            var value = _values != null && _values.Contains(key) ? _values[key] : null;
            if (value == null || (value is string && ((string)value).Length == 0))
            {
                if (required)
                    throw new InvalidOperationException("Не задан параметр " + key);
                return null;
            }
            return value is DateTime ? (DateTime)value : Convert.ToDateTime(value);
        }
    }

    /// <summary>
    /// Сообщения о банкротстве, к которым относятся процедуры.
    /// </summary>
    public static class Bankruptcy
    {
        /// <summary>Вид сообщения об отмене торгов (закупки).</summary>
        public const string PurchaseCanceledMessage = "PurchaseCanceled";

        /// <summary>
        /// Указывает ли сообщение объекта на то, что закупка отменена.
        /// </summary>
        public static bool IsObjectMessageindicatePurchaseCanceled(string message)
        {
            return string.Equals(message, PurchaseCanceledMessage, StringComparison.OrdinalIgnoreCase);
        }
    }
}
