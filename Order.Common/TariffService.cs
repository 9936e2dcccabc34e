/*
 * Gives named access to three fixed tariff services, each fetched by its fixed ID (1, 2 or 3)
 * through GetPregeneratedObject; ID and Name hold each service's own data.
 */
namespace Order.Common {
  using System;

  using ORM.Engine;

  [Serializable()]
  public partial class TariffService : BaseObject {
    public static TariffService Заключение_контракта_по_результатам_аукциона {
      get {
        return GetPregeneratedObject<TariffService>(1);
      }
    }
    public static TariffService Подача_заявки_на_участие_в_аукционе {
      get {
        return GetPregeneratedObject<TariffService>(2);
      }
    }
    public static TariffService Вывод_денежных_средств {
      get {
        return GetPregeneratedObject<TariffService>(3);
      }
    }

    /// <summary>
    /// Builds a new, empty PathsCollection on every read.
    /// </summary>
    public static PathsCollection AllBaseAttributes {
      get {
        return new PathsCollection();
      }
    }

    public int ID { get; set; }
    public string Name { get; set; }
  }

}
