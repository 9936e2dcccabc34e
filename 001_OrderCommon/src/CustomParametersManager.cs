using System;
using System.Collections;
using System.Collections.Concurrent;
using Order.Common.Commands.CustomParameterCommands;

namespace Order.Common
{
  /// <summary>
  /// Произвольные значения, сохраняемые по ключу (например, события календаря, созданные при
  /// сбросе протокола, чтобы закрыть их позже), и чтение параметров из набора параметров объекта.
  /// </summary>
  public static class CustomParametersManager
  {
    private static readonly ConcurrentDictionary<string, object> _saved = new ConcurrentDictionary<string, object>();

    /// <summary>
    /// Сохраняет значение под ключом; прежнее значение заменяется.
    /// </summary>
    public static void Save(string key, object value)
    {
      _saved[key] = value;
    }

    /// <summary>
    /// Значение по ключу: из набора параметров объекта, если он его содержит, иначе сохранённое
    /// через Save; null, если нет ни того, ни другого.
    /// </summary>
    public static object GetValue(object customParameters, string key)
    {
      var dictionary = customParameters as IDictionary;
      if (dictionary != null && dictionary.Contains(key))
        return dictionary[key];
      object value;
      return _saved.TryGetValue(key, out value) ? value : null;
    }

    /// <summary>
    /// Значение параметра строкой или null, если параметр не задан.
    /// </summary>
    public static string GetValueOrDefault(object customParameters, CustomParameterName name)
    {
      var value = GetValue(customParameters, name.ToString());
      return value == null ? null : value.ToString();
    }
  }
}
