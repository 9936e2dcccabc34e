using System;
using System.Runtime.CompilerServices;
using ORM.Engine;
namespace Order.Common {

  /// <summary>
  /// Kind of tender-calendar event, stored as an ORM entity. It covers clarifications, bid reviews,
  /// prequalification, final offers, the exchange of contract drafts and compliance orders. Each
  /// named static is one fixed kind.
  /// </summary>
  [Serializable]
  public partial class CalendarEventType : BaseObject {
    public static CalendarEventType Публикация_разъяснения_по_запросу_на_разъяснение_документации {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return null;
      }
    }

    /// <summary>
    /// Review of first parts and review of second parts are separate kinds from the single-stage
    /// review below, so they can carry their own deadlines.
    /// </summary>
    public static CalendarEventType Рассмотрение_первых_частей_заявок { [MethodImpl(MethodImplOptions.NoInlining)] get {

        return null;
      } }

    public static CalendarEventType Рассмотрение_вторых_частей_заявок {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return null;
      }
    }

    public static CalendarEventType Проведение_предквалификационного_отбора { [MethodImpl(MethodImplOptions.NoInlining)] get {
        return null;
      }
    }

    public static CalendarEventType Рассмотрение_заявок {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return null;
      }
    }

    public static CalendarEventType Рассмотрение_окончательных_предложений {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return null;
      }
    }

    /// <summary>
    /// The draft-contract exchange has five kinds: sending the draft, participant signing, the
    /// disagreement protocol, customer signing and sending a revised draft.
    /// </summary>
    public static CalendarEventType Направление_проекта_контракта {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return null;
      }
    }
    public static CalendarEventType Подписание_проекта_контракта_участником { [MethodImpl(MethodImplOptions.NoInlining)] get {
        return null;
      }
    }
    public static CalendarEventType Направление_протокола_разногласий_заказчику {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return null;
      }
    }
    public static CalendarEventType Подписание_контракта_заказчиком {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return null;
      }
    }
    public static CalendarEventType Направление_доработанного_проекта_контракта { [MethodImpl(MethodImplOptions.NoInlining)] get {
        return null;
      }
    }

    public static CalendarEventType Исполнение_предписания { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } }

    public static PathsCollection AllBaseAttributes { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } }

    /// <summary>
    /// The key is a byte, so the set can hold at most 256 kinds (0 to 255).
    /// </summary>
    public byte ID {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }

    public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get { return null;
      } [MethodImpl(MethodImplOptions.NoInlining)] set {
      } }
  }
}
