using System;

namespace Order.Common
{
  /// <summary>
  /// Состояние запроса информации у заказчика процедуры.
  /// </summary>
  [Serializable]
  public class RequestInformationState
  {
    /// <summary>Статусы запроса информации.</summary>
    public enum _Status
    {
      None = 0,
      Sent = 1,
      Answered = 2,
      Rejected = 3
    }

    /// <summary>Текущий шаг запроса.</summary>
    public RequestInformationStateStep RequestInformationStateStep { get; set; }
  }

  /// <summary>
  /// Шаг запроса информации со сроком ответа.
  /// </summary>
  [Serializable]
  public class RequestInformationStateStep
  {
    /// <summary>Срок ответа на запрос.</summary>
    public DateTime? ExpirationDate { get; set; }
  }

  /// <summary>
  /// Сведения о запросе информации у заказчика процедуры.
  /// </summary>
  [Serializable]
  public class RequestInformationField
  {
    /// <summary>Статус запроса.</summary>
    public RequestInformationState._Status RequestInformationStateStatus { get; set; }

    /// <summary>Состояние запроса.</summary>
    public RequestInformationState RequestInformationStateParsed { get; set; }
  }

  public partial class ReductionCustomer
  {
    /// <summary>Сведения о запросе информации у этого заказчика.</summary>
    public RequestInformationField RequestInformationFieldParsed
    {
      get { return GetPropertyValue<RequestInformationField>() ?? (RequestInformationFieldParsed = new RequestInformationField()); }
      set { SetPropertyValue(value); }
    }
  }
}
