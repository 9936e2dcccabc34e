using System;
using ORM.Engine;
namespace Order.Common {
  /// <summary>
  /// Statuses of a calendar event by their fixed IDs in the status table.
  /// </summary>
  public partial class CalendarEventStatus {
    public const byte InProgressId = 1;
    public const byte OverdueId = 2;
    public const byte PerformedId = 3;
    public const byte PerformedWithDelayId = 4;
    public const byte ClosedId = 6;

    /// <summary>In progress, deadline not reached.</summary>
    public static CalendarEventStatus InProgress { get { return GetPregeneratedObject<CalendarEventStatus>(InProgressId); } }
    /// <summary>Deadline passed, not performed.</summary>
    public static CalendarEventStatus Overdue { get { return GetPregeneratedObject<CalendarEventStatus>(OverdueId); } }
    /// <summary>Performed on time.</summary>
    public static CalendarEventStatus Performed { get { return GetPregeneratedObject<CalendarEventStatus>(PerformedId); } }
    /// <summary>Performed after the deadline.</summary>
    public static CalendarEventStatus PerformedWithDelay { get { return GetPregeneratedObject<CalendarEventStatus>(PerformedWithDelayId); } }
    /// <summary>No longer relevant.</summary>
    public static CalendarEventStatus Closed { get { return GetPregeneratedObject<CalendarEventStatus>(ClosedId); } }
  }
}
