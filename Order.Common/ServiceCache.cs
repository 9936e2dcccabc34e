using System;
using System.Collections.Generic;

namespace Order.Common
{
    /// <summary>
    /// Кэш значений приложения по ключу: значение строится функцией при первом обращении и после
    /// истечения срока хранения. Второй аргумент уточняет ключ (например, пользователя); null —
    /// значение общее для всех.
    /// </summary>
    public static class ServiceCache
    {
        private class Entry
        {
            public object Value;
            public DateTime ExpiresAt;
        }

        private static readonly Dictionary<string, Entry> _entries = new Dictionary<string, Entry>();

        public static T Get<T>(string key, object subKey, Func<T> build, TimeSpan lifeTime)
        {
            string fullKey = subKey == null ? key : key + "|" + subKey;
            lock (_entries)
            {
                Entry entry;
                if (_entries.TryGetValue(fullKey, out entry) && entry.ExpiresAt > DateTime.Now)
                    return (T)entry.Value;
            }
            T value = build();
            lock (_entries)
                _entries[fullKey] = new Entry { Value = value, ExpiresAt = DateTime.Now + lifeTime };
            return value;
        }
    }
}
