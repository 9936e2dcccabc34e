/*
 * Exposes the fixed calendar event statuses as static properties. Each property fetches a stored
 * CalendarEventStatus row by its ID through the inherited GetPregeneratedObject lookup, on every
 * access, and nothing is cached in this class.
 */
using System;
using System.Runtime.CompilerServices;
using ORM.Engine;
namespace Order.Common {
  [Serializable]
  public partial class CalendarEventStatus : BaseObject {
    /// <summary>
    /// The status accessors differ only in the ID they pass, so keep each ID distinct; two
    /// accessors with the same ID would resolve the same row.
    /// </summary>
    public static CalendarEventStatus В_работе { [MethodImpl(MethodImplOptions.NoInlining)] get { return GetPregeneratedObject<CalendarEventStatus>(InProgressId); } }
    public static CalendarEventStatus Срок_истек { [MethodImpl(MethodImplOptions.NoInlining)] get {

        return GetPregeneratedObject<CalendarEventStatus>(OverdueId);
      }
    }

    public static CalendarEventStatus Исполнено { [MethodImpl(MethodImplOptions.NoInlining)] get { return GetPregeneratedObject<CalendarEventStatus>(PerformedId); } }

    public static CalendarEventStatus Исполнено_вне_срока { [MethodImpl(MethodImplOptions.NoInlining)] get {

        return GetPregeneratedObject<CalendarEventStatus>(PerformedWithDelayId);
      }
    }

    // ID 5 chosen (its stored row in ReferenceRows.txt).
    public static CalendarEventStatus Черновик { [MethodImpl(MethodImplOptions.NoInlining)] get { return GetPregeneratedObject<CalendarEventStatus>(5); } }

    public static CalendarEventStatus Не_актуально { [MethodImpl(MethodImplOptions.NoInlining)] get {

        return GetPregeneratedObject<CalendarEventStatus>(ClosedId);
      
      }
    }
    
    public static PathsCollection AllBaseAttributes { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } }
    

    /// <summary>
    /// ID is a byte, so status IDs must lie between 0 and 255. Unlike Name, it is a plain
    /// auto-property and is not held in the base class's keyed value store.
    /// </summary>
    public byte ID { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    /// <summary>
    /// Reads and writes go through the inherited Get and Set under the key "Name", so changing that
    /// string changes which stored value the property uses.
    /// </summary>
    public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get { return Get<string>("Name"); } [MethodImpl(MethodImplOptions.NoInlining)] set { Set("Name", value); } }
  }
}
