/*
 * Publishes trade-service metrics to Windows performance counters held in one category. Install
 * creates the category with all eight counter definitions, Unisntall deletes it, and Initialize
 * opens writable handles only if the category exists and then turns the enabled flag on. The
 * reporting methods share that flag and do nothing until Initialize has succeeded, so Install must
 * run before Initialize. Counters 3 to 5 pair a value counter with a base counter that rises by
 * one per sample.
 */
namespace Order.Common.PerformanceCounters
{
    using System.Diagnostics;

    public static class TradeServicePerformanceCounters
    {
        // Counter 1
        private static PerformanceCounter _activeTradeNumberCounter;
        
        // Counter 2
        private static PerformanceCounter _lotParticipantInActiveTradeNumberCounter;
        
        // Counter 3
        private static PerformanceCounter _avarageNumberServedForSecondRateCounter;
        private static PerformanceCounter _avarageNumberServedForSecondRateBaseCounter;
        
        // Counter 4
        private static PerformanceCounter _avarageTimeServedForSecondRateCounter;
        private static PerformanceCounter _avarageTimeServedForSecondRateBaseCounter;
        
        // Counter 5
        private static PerformanceCounter _averageIntervalTimeBetweenCallsCounter;
        private static PerformanceCounter _averageIntervalTimeBetweenCallsBaseCounter;

        /// <summary>
        /// Таймштамп предыдущего вызова (0 - вызовов ещё не было)
        /// </summary>
        private static long _lastCallTimestamp;

        /// <summary>
        /// Null until Initialize finds the category, then true; nothing here sets it back, so once
        /// enabled the counters stay in use for the process.
        /// </summary>
        private static bool? _performanceCountersEnabled;

        /// <summary>
        /// Текущий таймторп сервера
        /// </summary>
        public static long Timestamp
        {
            // Raw Stopwatch ticks, which run at Stopwatch.Frequency per second rather than in
            // milliseconds; callers of OfferIsProcessed must take their start value from here so
            // the difference is in the same units.
            get { return Stopwatch.GetTimestamp(); }
        }

        public static bool PerformanceCountersEnabled
        {
            get { return _performanceCountersEnabled ?? false; }
        }

        public static void Install()
        {
            // Windows requires a base counter to follow directly after the counter it serves, so
            // each BaseParameters entry sits right after its Parameters.
            CounterCreationData[] counterData = new[]
            {
                Counter1.Parameters,
                Counter2.Parameters,
                Counter3.Parameters, Counter3.BaseParameters,
                Counter4.Parameters, Counter4.BaseParameters,
                Counter5.Parameters, Counter5.BaseParameters
            };
            StartMonitoring(counterData);
        }

        public static void Unisntall()
        {
            // The existence check makes a repeated call do nothing; deleting the category removes
            // all its counters at once.
            if (PerformanceCounterCategory.Exists(CounterCategory.Name))
            {
                PerformanceCounterCategory.Delete(CounterCategory.Name);
            }
        }

        public static void Initialize()
        {
            // Without the category no handle is created and the flag stays null, so every
            // reporting method does nothing.
            if (CounterCategory.Exists)
            {
                _activeTradeNumberCounter = new PerformanceCounter(CounterCategory.Name, Counter1.Name, false);
                // The two gauge counters start at zero so a value left from an earlier run is not
                // shown before the first Set call.
                _activeTradeNumberCounter.RawValue = 0;

                _lotParticipantInActiveTradeNumberCounter = new PerformanceCounter(CounterCategory.Name, Counter2.Name, false);
                _lotParticipantInActiveTradeNumberCounter.RawValue = 0;

                _avarageNumberServedForSecondRateCounter = new PerformanceCounter(CounterCategory.Name, Counter3.Name, false);
                _avarageNumberServedForSecondRateBaseCounter = new PerformanceCounter(CounterCategory.Name, Counter3.BaseName, false);

                _avarageTimeServedForSecondRateCounter = new PerformanceCounter(CounterCategory.Name, Counter4.Name, false);
                _avarageTimeServedForSecondRateBaseCounter = new PerformanceCounter(CounterCategory.Name, Counter4.BaseName, false);

                _averageIntervalTimeBetweenCallsCounter = new PerformanceCounter(CounterCategory.Name, Counter5.Name, false);
                _averageIntervalTimeBetweenCallsBaseCounter = new PerformanceCounter(CounterCategory.Name, Counter5.BaseName, false);
                
                _performanceCountersEnabled = true;
            }
        }

        /// <summary>
        /// Обработано одно действие из ставок, жалоб или заявок
        /// </summary>
        public static void OfferIsGiven()
        {
            if (PerformanceCountersEnabled)
            {
                _avarageNumberServedForSecondRateCounter.Increment();
                _avarageNumberServedForSecondRateBaseCounter.Increment();

                // Counter 5: the interval since the previous call, with one base increment per
                // interval; the first call only marks the start.
                var timestamp = Timestamp;
                // Exchange stores the new timestamp and returns the previous one in one atomic
                // step, so two concurrent calls each measure against a different predecessor and
                // no interval is counted twice.
                var lastTimestamp = System.Threading.Interlocked.Exchange(ref _lastCallTimestamp, timestamp);
                // Example: calls at ticks 1000 and 1500 get 0 on the first, so nothing is
                // recorded, and 1000 on the second, which adds 500 ticks and one sample.
                if (lastTimestamp != 0)
                {
                    _averageIntervalTimeBetweenCallsCounter.IncrementBy(timestamp - lastTimestamp);
                    _averageIntervalTimeBetweenCallsBaseCounter.Increment();
                }
            }
        }

        /// <summary>
        /// Время обработки действия
        /// </summary>
        public static void OfferIsProcessed(long startTimestamp)
        {
            if (PerformanceCountersEnabled)
            {
                // Example: started at tick 10000 and finished at 12500, delta is 2500 ticks, added
                // to counter 4 while its base rises by one.
                var delta = GetElapsedTimestamp(startTimestamp);
                _avarageTimeServedForSecondRateCounter.IncrementBy(delta);
                _avarageTimeServedForSecondRateBaseCounter.Increment();
            }
        }

        /// <summary>
        /// Общее количество заявок
        /// </summary>
        public static void SetActiveTradeNumber(int number)
        {
            if (PerformanceCountersEnabled)
            {
                // RawValue overwrites rather than adds, so the caller passes the current total
                // each time.
                _activeTradeNumberCounter.RawValue = number;
            }
        }

        /// <summary>
        /// Общее количество заявок участников
        /// </summary>
        public static void SetLotParticipantInActiveTradeNumber(int number)
        {
            if (PerformanceCountersEnabled)
            {
                _lotParticipantInActiveTradeNumberCounter.RawValue = number;
            }
        }

        #region Create

        private static void StartMonitoring(CounterCreationData[] counterData)
        {
            // An existing category is left as it is, so changed counter definitions take effect
            // only after Unisntall removes it.
            if (!PerformanceCounterCategory.Exists(CounterCategory.Name))
            {
                // создаем новую категорию
                CounterCreationDataCollection counters = new CounterCreationDataCollection();
                counters.AddRange(counterData);
                PerformanceCounterCategory category = PerformanceCounterCategory.Create(CounterCategory.Name, CounterCategory.Description, PerformanceCounterCategoryType.Unknown, counters);
            }
        }
        #endregion

        #region Utils
        private static long GetElapsedTimestamp(long startTimestamp)
        {
            // The difference is in raw Stopwatch ticks and is meaningful only if startTimestamp
            // came from Timestamp or Stopwatch.GetTimestamp.
            return Stopwatch.GetTimestamp() - startTimestamp;
        }
        #endregion
    }
}
