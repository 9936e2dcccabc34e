namespace Order.Common
{
  /// <summary>
  /// Причины блокировки процедуры; значение — идентификатор строки справочника видов блокировки.
  /// </summary>
  public enum ValvatraOoReductionBlockType
  {
    /// <summary>Блокировка до исполнения жалобы (предписания).</summary>
    ComplaintExecution = 1
  }

  /// <summary>
  /// Идентификатор вида блокировки в справочнике.
  /// </summary>
  public static class _BlockType
  {
    public static int Guid(ValvatraOoReductionBlockType blockType)
    {
      return (int)blockType;
    }
  }

  /// <summary>
  /// Идентификатор состояния процедуры в справочнике.
  /// </summary>
  public static class _ReductionState
  {
    public static int Guid(ReductionState state)
    {
      return state == null ? 0 : (int)state.ID;
    }
  }
}
