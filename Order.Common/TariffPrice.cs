namespace Order.Common {
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using ORM.Engine;

  [Serializable()]
  public partial class TariffPrice : BaseObject {
    public static PathsCollection AllBaseAttributes {
      get {
        return new PathsCollection();
      }
    }
    public int ID { get; set; }
    public TariffPolicy TariffPolicy { get; set; }
    public TariffService TariffService { get; set; }
    public Kladr Kladr { get; set; }
    /// <summary>
    /// Null when no Kladr is set, so callers can read the region code without checking Kladr first.
    /// </summary>
    public string KladrCodeRegionRF {
      get {
        return this.Kladr == null ? null : this.Kladr.CodeRegionRF;
      }
    }
    public decimal FromMaxPrice { get; set; }
    public Nullable<decimal> ToMaxPrice { get; set; }
    /// <summary>
    /// True means the price band has no upper limit and matches any start price from FromMaxPrice
    /// up.
    /// </summary>
    public bool ToMaxPriceIsNull {
      get {
        return this.ToMaxPrice == null;
      }
    }
    public decimal Value { get; set; }

    /// <summary>
    /// Picks the fee for a participant's service. The row must belong to the ETP's tariff policy in
    /// force at the planned publication date and match the service, and the start price must fall
    /// in [FromMaxPrice, ToMaxPrice] with both ends inclusive. For example, a start price of 500000
    /// matches a band of 0 to 500000; with no policy in force the fee is 0.
    /// </summary>
    public static decimal GetTariffPrice(Order.Common.LotParticipant lotParticipant) {
      List<TariffPrice> bestMatchingPrices = GetTariffPrice(lotParticipant.TariffService.PlanedPublicationDate).Where(p => p.TariffPolicy.Etp != null && p.TariffPolicy.Etp.ID == lotParticipant.Etp.ID)
        .Where(p => p.TariffService.ID == lotParticipant.TariffService.ID).Where(p => p.FromMaxPrice <= lotParticipant.StartPrice)
        .Where(p => p.ToMaxPriceIsNull || p.ToMaxPrice >= lotParticipant.StartPrice).ToList();

      return returnLastFromList(bestMatchingPrices);
    }
    /// <summary>
    /// Same matching as the participant overload, but with the inputs passed separately, for use
    /// before a LotParticipant exists.
    /// </summary>
    public static decimal GetTariffPrice(decimal startPrice, DateTime planedPublicationDate, TariffService tariffService, Etp etp) {
      List<TariffPrice> bestMatchingPrices = GetTariffPrice(planedPublicationDate).Where(p => p.TariffPolicy.Etp != null && p.TariffPolicy.Etp.ID == etp.ID)
        .Where(p => p.TariffService.ID == tariffService.ID).Where(p => p.FromMaxPrice <= startPrice)
        .Where(p => p.ToMaxPriceIsNull || p.ToMaxPrice >= startPrice).ToList();

      return returnLastFromList(bestMatchingPrices);
    }
    /// <summary>
    /// The price rows of the tariff policies in force at the time.
    /// </summary>
    public static List<TariffPrice> GetTariffPrice(DateTime time) {
      return new TariffPrice().FindObjects(TariffPolicy.InForce("TariffPolicy.", time), AllBaseAttributes).Cast<TariffPrice>().ToList();
    }

    /// <summary>
    /// If several rows match, the last one in list order wins, so the order of the source list
    /// decides the fee. Null or empty input gives a fee of 0.
    /// </summary>
    private static decimal returnLastFromList(List<TariffPrice> bestMatchingPrices) { 
      if (bestMatchingPrices != null && bestMatchingPrices.Count > 0) {
        return bestMatchingPrices.Last().Value;
      }
      return 0;
    }

  }
}
