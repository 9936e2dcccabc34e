using System;
using ORM.Engine;

namespace Order.Common
{
  /// <summary>
  /// Приостановка процедуры (например, по жалобе) до даты окончания.
  /// </summary>
  [Serializable]
  public class ReductionProcedureSuspend : BaseObject
  {
    public int ID { get; set; }

    public Reduction Reduction { get; set; }

    /// <summary>
    /// Дата окончания приостановки.
    /// </summary>
    public DateTime SuspendEnd { get; set; }
  }
}
