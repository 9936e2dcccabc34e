namespace Order.Common
{
  /// <summary>
  /// Что произошло с договором или процедурой, когда создаются или закрываются события календаря
  /// по договору. NULL: событие выбирается по текущему состоянию договора.
  /// </summary>
  public enum CurrentEvent
  {
    NULL = 0,
    ConsiderLotPart,
    ForClarifications,
    ContractState,
    ChangedNmckZk
  }
}
