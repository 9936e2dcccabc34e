using System;
using System.Collections;
using System.Collections.Generic;
using Order.Common.Commands.CustomParameterCommands;

namespace Order.Common
{
  /// <summary>
  /// Значения, хранимые в пользовательских параметрах объекта (например, события календаря,
  /// созданные при сбросе протокола, чтобы закрыть их позже), и чтение параметров из набора
  /// параметров объекта.
  /// </summary>
  public static class CustomParametersManager
  {
    /// <summary>
    /// Добавляет событие в список событий под ключом в пользовательских параметрах его процедуры
    /// и сохраняет процедуру.
    /// </summary>
    public static void Save(string key, CalendarEvent calendarEvent)
    {
      Reduction reduction = calendarEvent.Reduction;
      IDictionary parameters = reduction.CustomParameters ?? new Hashtable();
      var events = GetValue(parameters, key) as List<CalendarEvent> ?? new List<CalendarEvent>();
      events.Add(calendarEvent);
      parameters[key] = events;
      reduction.CustomParameters = parameters;
      reduction.Save();
    }

    /// <summary>
    /// Значение по ключу из набора параметров объекта; null, если набора или значения нет.
    /// </summary>
    public static object GetValue(object customParameters, string key)
    {
      var dictionary = customParameters as IDictionary;
      return dictionary != null && dictionary.Contains(key) ? dictionary[key] : null;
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
