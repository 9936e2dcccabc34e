/*
 * Installs and initializes the trade service counters, then checks that two OfferIsGiven calls 50
 * ms apart add one sample to Counter5's base and at least 50 ms of ticks to its value.
 */
using System.Diagnostics;
using System.Threading;
using Order.Common.PerformanceCounters;
using Xunit;

namespace Order.Common.Tests
{
	public class ServiceCountersTests
	{
		[Fact]
		public void OfferIsGiven_AddsTheIntervalSinceThePreviousCallToCounter5()
		{
			TradeServicePerformanceCounters.Install();
			TradeServicePerformanceCounters.Initialize();
			Assert.True(TradeServicePerformanceCounters.PerformanceCountersEnabled);
			// The third argument opens both counters read-only, only for watching their raw
			// values.
			var interval = new PerformanceCounter(CounterCategory.Name, Counter5.Name, true);
			var intervalBase = new PerformanceCounter(CounterCategory.Name, Counter5.BaseName, true);

			TradeServicePerformanceCounters.OfferIsGiven();
			long value = interval.RawValue, count = intervalBase.RawValue;
			Thread.Sleep(50);
			TradeServicePerformanceCounters.OfferIsGiven();

			Assert.Equal(count + 1, intervalBase.RawValue);
			// Stopwatch.Frequency / 20 is the tick count of 50 ms, matching the sleep between the
			// calls.
			Assert.True(interval.RawValue - value >= Stopwatch.Frequency / 20);
		}
	}
}
