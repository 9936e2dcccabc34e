/*
 * Saves three calendar events, one day either side of now and in two statuses, and checks that the
 * query's result holds only the in-progress event whose expiration has passed.
 */
using System;
using System.Collections.Generic;
using ORM.Engine;
using Xunit;

namespace Order.Common.Tests
{
	public class CalendarEventQueryTests
	{
		[Fact]
		public void Run_FindsTheExpiredEventsInProgress()
		{
			var expired = new CalendarEvent { CalendarEventStatus = CalendarEventStatus.InProgress, ExpirationDate = DateTime.Now.AddDays(-1) };
			var running = new CalendarEvent { CalendarEventStatus = CalendarEventStatus.InProgress, ExpirationDate = DateTime.Now.AddDays(1) };
			var performed = new CalendarEvent { CalendarEventStatus = CalendarEventStatus.Performed, ExpirationDate = DateTime.Now.AddDays(-1) };
			expired.Save();
			running.Save();
			performed.Save();

			// The cast succeeds only if Run hands back an actual List<BaseObject>.
			var found = (List<BaseObject>)new CalendarEventQuery().Run();

			Assert.Contains(expired, found);
			Assert.DoesNotContain(running, found);
			Assert.DoesNotContain(performed, found);
		}
	}
}
