namespace Order.Common
{
  /// <summary>
  /// Порядок проведения процедуры организатором; варианты ForServer задаются сервером торгов.
  /// </summary>
  public enum OrganizerOrder
  {
    /// <summary>Торги с рассмотрением первых частей заявок.</summary>
    MinorsTradeConduct,
    MinorsTradeConductForServer,
    /// <summary>Торги без рассмотрения первых частей заявок.</summary>
    ConductTradeNoConsideration,
    ConductTradeNoConsiderationForServer
  }
}
