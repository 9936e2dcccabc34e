using System;
using System.Collections.Generic;
using System.IO;

namespace Order.Common
{
    /// <summary>
    /// Помощники печатных форм, доступные сущностям как Common.X. Класс носит имя пространства
    /// имён, поэтому внутри Order.Common имя Common означает его; вложенные Properties, Extensions,
    /// ServiceCache и BaseObject ведут к настройкам и помощникам площадки.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Имя файла без недопустимых символов: каждый заменяется на "_".
        /// </summary>
        public static string ToValidFileName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return string.Empty;
            char[] invalid = System.IO.Path.GetInvalidFileNameChars();
            char[] result = name.ToCharArray();
            for (int i = 0; i < result.Length; i++)
                if (Array.IndexOf(invalid, result[i]) >= 0)
                    result[i] = '_';
            return new string(result);
        }

        /// <summary>
        /// Фамилия с инициалами (см. Co.ToShortName).
        /// </summary>
        public static string ToShortName(string fullName)
        {
            return Co.ToShortName(fullName);
        }

        /// <summary>
        /// Копирует локальный файл документа в папку выгрузки под именем fileName; false, если
        /// документа или его локального файла нет.
        /// </summary>
        public static bool Export(DocumentFile file, string fileName)
        {
            if (file == null || string.IsNullOrEmpty(file.LocalFileName) || !File.Exists(file.LocalFileName))
                return false;
            File.Copy(file.LocalFileName, System.IO.Path.Combine(Order.Common.Properties.Settings.Default.exportPath, fileName), true);
            return true;
        }

        /// <summary>
        /// Список результатов.
        /// </summary>
        public class ResultArrayList<T> : Order.Common.ResultArrayList<T>
        {
        }

        public static class Properties
        {
            public static class Settings
            {
                internal static Order.Common.Properties.Settings Default
                {
                    get { return Order.Common.Properties.Settings.Default; }
                }
            }
        }

        public static class Extensions
        {
            /// <summary>
            /// Имя файла из адреса или пути: часть после последнего "/" или "\", без параметров
            /// запроса.
            /// </summary>
            public static string GetFileNameByUrl(string url)
            {
                if (string.IsNullOrEmpty(url))
                    return string.Empty;
                int query = url.IndexOfAny(new[] { '?', '#' });
                if (query >= 0)
                    url = url.Substring(0, query);
                return url.Substring(url.LastIndexOfAny(new[] { '/', '\\' }) + 1);
            }
        }

        public static class ServiceCache
        {
            public static T Get<T>(string key, object subKey, Func<T> build, TimeSpan lifeTime)
            {
                return Order.Common.ServiceCache.Get(key, subKey, build, lifeTime);
            }
        }

        public static class BaseObject
        {
            /// <summary>
            /// Строка или значение по умолчанию, если строка пустая.
            /// </summary>
            public static string StringOrDefault(string value, string defaultValue)
            {
                return string.IsNullOrEmpty(value) ? defaultValue : value;
            }
        }
    }

    /// <summary>
    /// Список результатов.
    /// </summary>
    [Serializable]
    public class ResultArrayList<T> : List<T>
    {
    }
}
