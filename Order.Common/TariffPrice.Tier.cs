namespace Order.Common {
  using System;

  /// <summary>
  /// The price tier as the tariff policy checks it: the bounds of the interval, its price and the tariff whose
  /// parameters group the tiers.
  /// </summary>
  public partial class TariffPrice {
    public int Id {
      get { return this.ID; }
      set { this.ID = value; }
    }
    public decimal FromCount {
      get { return this.FromMaxPrice; }
      set { this.FromMaxPrice = value; }
    }
    public Nullable<decimal> ToCount {
      get { return this.ToMaxPrice; }
      set { this.ToMaxPrice = value; }
    }
    public decimal Price {
      get { return this.Value; }
      set { this.Value = value; }
    }
    public Tariff Tariff { get; set; }
  }
}
