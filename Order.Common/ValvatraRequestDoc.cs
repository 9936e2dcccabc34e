using System;
using ORM.Engine;

namespace Order.Common
{
  /// <summary>
  /// Виды запросов по процедуре.
  /// </summary>
  public static class RequestDocTypeList
  {
    /// <summary>
    /// Запрос о возобновлении рассмотрения (после отмены приостановки по жалобе).
    /// </summary>
    public const int ConsiderationResume = 1;
  }

  /// <summary>
  /// Состояние запроса по процедуре.
  /// </summary>
  [Serializable]
  public class RequestDocStatus : BaseObject
  {
    public int ID { get; set; }

    public string Name { get; set; }
  }

  /// <summary>
  /// Запрос по процедуре, отправляемый на обработку сведений с датой окончания.
  /// </summary>
  [Serializable]
  public class ValvatraRequestDoc : BaseObject
  {
    /// <summary>
    /// Путь к идентификатору состояния запроса.
    /// </summary>
    public static readonly string StatusIDPath = "Status.ID";

    /// <summary>
    /// Состояния запроса по их постоянным идентификаторам.
    /// </summary>
    public static class _Status
    {
      public const int NotSentId = 1;

      /// <summary>Запрос ещё не отправлен.</summary>
      public static RequestDocStatus NotSent
      {
        get { return GetPregeneratedObject<RequestDocStatus>(NotSentId); }
      }
    }

    public int ID { get; set; }

    public Reduction Reduction { get; set; }

    /// <summary>
    /// Вид запроса (RequestDocTypeList).
    /// </summary>
    public int Type { get; set; }

    public RequestDocStatus Status { get; set; }

    /// <summary>
    /// Дата окончания, передаваемая на обработку сведений.
    /// </summary>
    public DateTime ExpirationDate { get; set; }

    /// <summary>
    /// Время отправки запроса на обработку сведений; null, пока запрос не отправлен.
    /// </summary>
    public DateTime? SendDate { get; set; }

    /// <summary>
    /// Отправляет запрос с установленной датой окончания на обработку сведений: запрос
    /// сохраняется с временем отправки.
    /// </summary>
    public void SendSetDateInformationProcessing()
    {
      SendDate = DateTime.Now;
      Save();
    }

    /// <summary>
    /// Запрос по первому из ключей выборки (текущая строка выборки); null, если такого запроса нет.
    /// </summary>
    public static ValvatraRequestDoc Get(int[] keys)
    {
      return keys.Length == 0 ? null : LoadObject<ValvatraRequestDoc>(keys[0]);
    }

    /// <summary>
    /// Удаляет запрос.
    /// </summary>
    public void TransactionUnitDeleteByCondition()
    {
      Delete();
    }
  }
}
