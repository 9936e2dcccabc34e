using System;
using ORM.Engine;

namespace Order.Common
{
  /// <summary>
  /// Способ размещения процедуры.
  /// </summary>
  public enum Placement
  {
    Undefined = 0,
    /// <summary>Размещение через аукционный дом.</summary>
    AuctionHouse = 1
  }

  /// <summary>
  /// Дополнительные сведения процедуры (строка с тем же идентификатором, что и процедура).
  /// </summary>
  [Serializable]
  public class ValvatraOoReduction : BaseObject
  {
    public int ID { get; set; }

    /// <summary>Способ размещения процедуры.</summary>
    public Placement Placement { get; set; }

    /// <summary>
    /// Сведения процедуры с идентификатором; null, если их нет.
    /// </summary>
    public static new ValvatraOoReduction Get(int id)
    {
      return LoadObject<ValvatraOoReduction>(id);
    }
  }
}
