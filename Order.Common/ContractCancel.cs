using System;
using ORM.Engine;

namespace Order.Common
{
  /// <summary>
  /// Документ об отказе от заключения договора.
  /// </summary>
  [Serializable]
  public class ContractCancel : BaseObject
  {
    public int ID { get; set; }

    public Contract Contract { get; set; }

    /// <summary>
    /// Дата создания документа об отказе.
    /// </summary>
    public DateTime? DocumentCreateDate { get; set; }
  }
}
