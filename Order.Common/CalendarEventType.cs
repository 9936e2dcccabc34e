/*
 * Exposes the fixed calendar event types as static properties, one per stored row, and each one
 * passes a literal ID to the inherited GetPregeneratedObject lookup on every read. The twelve
 * accessors use consecutive IDs from 1 to 12, so a type appended here would take the next free ID
 * and needs a matching stored row. Name lives in the base class's keyed store, while ID is a plain
 * byte auto-property.
 */
using System;
using System.Runtime.CompilerServices;
using ORM.Engine;
namespace Order.Common {

  [Serializable]
  public partial class CalendarEventType : BaseObject {
    // IDs 1 to 12 chosen (their stored rows in ReferenceRows.txt).
    public static CalendarEventType Публикация_разъяснения_по_запросу_на_разъяснение_документации {
      // NoInlining on every accessor keeps each getter a separate method at runtime, so the JIT
      // does not fold the lookup into its callers.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return GetPregeneratedObject<CalendarEventType>(1);
      }
    }

    public static CalendarEventType Рассмотрение_первых_частей_заявок { [MethodImpl(MethodImplOptions.NoInlining)] get {

        return GetPregeneratedObject<CalendarEventType>(2);
      } }

    public static CalendarEventType Рассмотрение_вторых_частей_заявок {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return GetPregeneratedObject<CalendarEventType>(3);
      }
    }

    public static CalendarEventType Проведение_предквалификационного_отбора { [MethodImpl(MethodImplOptions.NoInlining)] get {
        return GetPregeneratedObject<CalendarEventType>(4);
      }
    }

    public static CalendarEventType Рассмотрение_заявок {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        // For example, reading Рассмотрение_заявок calls
        // GetPregeneratedObject<CalendarEventType>(5) and yields the row whose ID is 5.
        return GetPregeneratedObject<CalendarEventType>(5);
      }
    }

    public static CalendarEventType Рассмотрение_окончательных_предложений {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return GetPregeneratedObject<CalendarEventType>(6);
      }
    }

    public static CalendarEventType Направление_проекта_контракта {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return GetPregeneratedObject<CalendarEventType>(7);
      }
    }
    public static CalendarEventType Подписание_проекта_контракта_участником { [MethodImpl(MethodImplOptions.NoInlining)] get {
        return GetPregeneratedObject<CalendarEventType>(8);
      }
    }
    public static CalendarEventType Направление_протокола_разногласий_заказчику {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return GetPregeneratedObject<CalendarEventType>(9);
      }
    }
    public static CalendarEventType Подписание_контракта_заказчиком {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return GetPregeneratedObject<CalendarEventType>(10);
      }
    }
    public static CalendarEventType Направление_доработанного_проекта_контракта { [MethodImpl(MethodImplOptions.NoInlining)] get {
        return GetPregeneratedObject<CalendarEventType>(11);
      }
    }

    /// <summary>
    /// The highest ID in use is 12, and because ID is a byte, any addition is capped at 255.
    /// </summary>
    public static CalendarEventType Исполнение_предписания { [MethodImpl(MethodImplOptions.NoInlining)] get { return GetPregeneratedObject<CalendarEventType>(12); } }

    public static PathsCollection AllBaseAttributes { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } }

    public byte ID {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }

    /// <summary>
    /// Name goes through the inherited Get and Set with the key "Name" rather than through a
    /// backing field.
    /// </summary>
    public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get { return Get<string>("Name"); } [MethodImpl(MethodImplOptions.NoInlining)] set { Set("Name", value); } }
  }
}
