/*
 * Defines the trade service's performance counter category and its counters as
 * CounterCreationData, the form needed to register them; Exists tells whether the category is
 * already on the machine. Counters 3, 4 and 5 are averages, so each comes with an AverageBase
 * partner named by adding " base". In the collection passed to category creation, each base must
 * come directly after its counter, or creation fails.
 */
namespace Order.Common.PerformanceCounters
{
    using System.Diagnostics;

    /// <summary>
    /// Категория счётчиков торгового сервиса.
    /// </summary>
    public static class CounterCategory
    {
        public const string Name = "Order Trade Service";
        public const string Description = "Счётчики производительности торгового сервиса";

        public static bool Exists
        {
            // Looks only at the local machine, and says nothing about whether its registered
            // counters match these definitions.
            get { return PerformanceCounterCategory.Exists(Name); }
        }
    }

    /// <summary>
    /// Счётчик 1: количество активных торгов.
    /// </summary>
    public static class Counter1
    {
        public const string Name = "Active trades";

        public static CounterCreationData Parameters
        {
            // NumberOfItems32 is a plain gauge: the reading is the value last set.
            get { return new CounterCreationData(Name, "Количество активных торгов", PerformanceCounterType.NumberOfItems32); }
        }
    }

    /// <summary>
    /// Счётчик 2: количество заявок участников в активных торгах.
    /// </summary>
    public static class Counter2
    {
        public const string Name = "Lot participants in active trades";

        public static CounterCreationData Parameters
        {
            get { return new CounterCreationData(Name, "Количество заявок участников в активных торгах", PerformanceCounterType.NumberOfItems32); }
        }
    }

    /// <summary>
    /// Счётчик 3: среднее число обработанных действий (ставок, жалоб, заявок); со своим базовым счётчиком.
    /// </summary>
    public static class Counter3
    {
        public const string Name = "Average actions served";
        /// <summary>
        /// Gives "Average actions served base"; Windows pairs the two counters by their order, not
        /// by this name.
        /// </summary>
        public const string BaseName = Name + " base";

        public static CounterCreationData Parameters
        {
            // The reading is this counter's rise divided by its base's rise between two samples:
            // if this one goes up by 30 while the base goes up by 10, it reads 3.
            get { return new CounterCreationData(Name, "Среднее число обработанных действий", PerformanceCounterType.AverageCount64); }
        }

        public static CounterCreationData BaseParameters
        {
            get { return new CounterCreationData(BaseName, "База счётчика: " + Name, PerformanceCounterType.AverageBase); }
        }
    }

    /// <summary>
    /// Счётчик 4: среднее время обработки действия; со своим базовым счётчиком.
    /// </summary>
    public static class Counter4
    {
        public const string Name = "Average action time";
        public const string BaseName = Name + " base";

        public static CounterCreationData Parameters
        {
            // AverageTimer32 divides the elapsed ticks added here by the counts added to the base
            // and shows seconds: 2 seconds of ticks over 4 actions reads 0.5.
            get { return new CounterCreationData(Name, "Среднее время обработки действия", PerformanceCounterType.AverageTimer32); }
        }

        public static CounterCreationData BaseParameters
        {
            get { return new CounterCreationData(BaseName, "База счётчика: " + Name, PerformanceCounterType.AverageBase); }
        }
    }

    /// <summary>
    /// Счётчик 5: средний интервал между вызовами; со своим базовым счётчиком.
    /// </summary>
    public static class Counter5
    {
        public const string Name = "Average interval between calls";
        public const string BaseName = Name + " base";

        public static CounterCreationData Parameters
        {
            get { return new CounterCreationData(Name, "Средний интервал между вызовами", PerformanceCounterType.AverageTimer32); }
        }

        public static CounterCreationData BaseParameters
        {
            get { return new CounterCreationData(BaseName, "База счётчика: " + Name, PerformanceCounterType.AverageBase); }
        }
    }
}
