using System;

namespace Order.Common
{
  /// <summary>
  /// Постоянные идентификаторы (Guid) строк справочников, на которые ссылается код.
  /// </summary>
  public static class LanvaFenOtbId
  {
    public static class Order
    {
      public static class Process
      {
        /// <summary>Процесс проведения процедуры в целом.</summary>
        public static readonly Guid OrderAll = new Guid("6d1f0a3e-2b8c-4c7e-9a51-3f0e8b2d7c14");
      }
    }
  }
}
