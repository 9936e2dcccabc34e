namespace Order.Common {
  using System;
  using System.Collections.Generic;
  using System.Linq;

  /// <summary>A tariff: its parameters in blocks, each a row of named values ("Тип параметра", "Номер тарифного блока", "Тариф", ...).</summary>
  [Serializable()]
  public class Tariff {
    public TariffParameterTable DecimalParameters { get; set; }
  }

  [Serializable()]
  public class TariffParameterTable {
    private readonly List<TariffParameterRow> _rows = new List<TariffParameterRow>();

    public void Add(TariffParameterRow row) {
      _rows.Add(row);
    }

    /// <summary>The rows whose values match the given name, value pairs (values compared as text).</summary>
    public List<TariffParameterRow> GetObjects(params string[] nameValuePairs) {
      if (nameValuePairs.Length % 2 != 0)
        throw new ArgumentException("Names and values go in pairs", "nameValuePairs");
      return _rows.Where(r => Enumerable.Range(0, nameValuePairs.Length / 2)
        .All(i => Convert.ToString(r.GetObjectValue(nameValuePairs[2 * i]), System.Globalization.CultureInfo.InvariantCulture) == nameValuePairs[2 * i + 1]))
        .ToList();
    }
  }

  [Serializable()]
  public class TariffParameterRow {
    private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

    public object GetObjectValue(string name) {
      object value;
      return _values.TryGetValue(name, out value) ? value : null;
    }

    public void SetObjectValue(string name, object value) {
      _values[name] = value;
    }
  }
}
