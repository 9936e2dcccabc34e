// Stands in for the platform's ORM: the database's reference rows. The domain library ships them as one plain
// data file (an embedded resource named "ReferenceRows.txt"); the store reads it when it first opens, and
// again after it is cleared.
//
// The file holds sections; a section starts with the entity type's full name in brackets, then a header line
// of column names and one line per row, the values separated by tabs. An empty value leaves the column unset;
// "@Type:ID" refers to another row. A column that is not a property of the entity keeps its text, unless its
// header names a type ("Code:int", ":decimal", ":bool", ":date"). Lines starting with '#' are comments.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ORM.Engine
{
    internal static class ReferenceRows
    {
        private const string ResourceName = "ReferenceRows.txt";
        private static readonly List<Assembly> _sources = new List<Assembly>();
        private static readonly HashSet<Assembly> _loaded = new HashSet<Assembly>();
        private static bool _loading;

        static ReferenceRows()
        {
            AppDomain.CurrentDomain.AssemblyLoad += (s, e) => Offer(e.LoadedAssembly);
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies()) Offer(a);
        }

        private static void Offer(Assembly a)
        {
            if (a.IsDynamic) return;
            try
            {
                if (a.GetManifestResourceNames().Contains(ResourceName))
                    lock (_sources) _sources.Add(a);
            }
            catch (NotSupportedException) { }
        }

        /// <summary>Puts the rows of every assembly that ships them and has not been read yet into the store.</summary>
        internal static void EnsureLoaded()
        {
            if (_loading) return;
            List<Assembly> pending;
            lock (_sources) pending = _sources.Where(a => !_loaded.Contains(a)).ToList();
            if (pending.Count == 0) return;
            _loading = true;
            try
            {
                foreach (var a in pending)
                {
                    _loaded.Add(a);
                    using (var reader = new StreamReader(a.GetManifestResourceStream(ResourceName)))
                        Load(a, reader);
                }
            }
            finally { _loading = false; }
        }

        /// <summary>After the store is cleared the rows are read again.</summary>
        internal static void Forget() { lock (_sources) _loaded.Clear(); }

        private static void Load(Assembly source, TextReader reader)
        {
            Type type = null;
            string[] header = null;
            var references = new List<Action>();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
                if (line.StartsWith("["))
                {
                    var name = line.Trim().Trim('[', ']');
                    type = FindType(source, name) ?? throw new InvalidOperationException("ReferenceRows.txt: no entity type " + name);
                    header = null;
                    continue;
                }
                if (header == null) { header = line.Split('\t').Select(h => h.Trim()).ToArray(); continue; }
                var values = line.Split('\t');
                var row = (BaseObject)Activator.CreateInstance(type, true);
                for (var i = 0; i < header.Length && i < values.Length; i++)
                {
                    var text = values[i].Trim();
                    if (text.Length == 0) continue;
                    var column = header[i];
                    if (text.StartsWith("@"))
                    {
                        var target = text.Substring(1).Split(':');
                        var targetType = FindType(source, target[0]) ?? throw new InvalidOperationException("ReferenceRows.txt: no entity type " + target[0]);
                        var owner = row;
                        references.Add(() => Assign(owner, column, ObjectStore.Find(targetType, int.Parse(target[1]))));
                        continue;
                    }
                    Assign(row, column, text);
                }
                ObjectStore.Put(row);
            }
            foreach (var assign in references) assign();
        }

        private static Type FindType(Assembly source, string name) =>
            source.GetType(name) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);

        private static void Assign(BaseObject row, string column, object value)
        {
            var parts = column.Split(':');
            var name = parts[0];
            var property = row.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(p => p.Name == name && p.GetIndexParameters().Length == 0)
                .OrderBy(p => p.DeclaringType == typeof(BaseObject) ? 1 : 0).FirstOrDefault();
            var target = property?.PropertyType ?? TypeOf(parts.Length > 1 ? parts[1] : "string");
            var converted = value is string text ? Convert(text, Nullable.GetUnderlyingType(target) ?? target) : value;
            row.SetRaw(name, converted);
            if (property != null && property.CanWrite && property.DeclaringType != typeof(BaseObject))
                property.SetValue(row, converted);
        }

        private static Type TypeOf(string name)
        {
            switch (name)
            {
                case "int": return typeof(int);
                case "decimal": return typeof(decimal);
                case "bool": return typeof(bool);
                case "date": return typeof(DateTime);
                default: return typeof(string);
            }
        }

        private static object Convert(string text, Type target)
        {
            if (target == typeof(string) || target == typeof(object)) return text;
            if (target.IsEnum) return Enum.Parse(target, text);
            if (target == typeof(Guid)) return new Guid(text);
            if (target == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.InvariantCulture);
            if (target == typeof(bool)) return text == "1" || bool.Parse(text);
            return System.Convert.ChangeType(text, target, CultureInfo.InvariantCulture);
        }
    }
}
