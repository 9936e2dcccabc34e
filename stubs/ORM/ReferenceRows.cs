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
using System.Runtime.CompilerServices;
using System.Threading;

namespace ORM.Engine
{
    internal static class ReferenceRows
    {
        private const string ResourceName = "ReferenceRows.txt";
        private static readonly List<Assembly> _sources = new List<Assembly>();
        private static readonly HashSet<Assembly> _loaded = new HashSet<Assembly>();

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

        /// <summary>
        /// Puts the reference rows into the store: those of the given type (and its subtypes), or all of them. A
        /// thread that finds an entity type's rows not yet stored makes them itself, after that type's initializer
        /// has run (so that an initializer that reads the store finds its own rows) and holding no lock; the first
        /// thread done stores its rows, another one's are dropped. So no thread holds a lock while it waits on another
        /// thread's initializer or rows. Storing a row does not start a thread on the other types' rows.
        /// </summary>
        internal static void EnsureLoaded(Type type = null)
        {
            if (_putting > 0 && type == null) return;
            List<Section> todo;
            lock (_gate)
            {
                List<Assembly> pending;
                lock (_sources) pending = _sources.Where(a => !_loaded.Contains(a)).ToList();
                foreach (var a in pending)
                {
                    _loaded.Add(a);
                    using (var reader = new StreamReader(a.GetManifestResourceStream(ResourceName)))
                        Read(a, reader);
                }
                todo = _sections.Where(x => !x.Done && (type == null || type.IsAssignableFrom(x.Type))).ToList();
            }
            foreach (var section in todo) Materialize(section);
        }

        /// <summary>After the store is cleared the rows are put again.</summary>
        internal static void Forget() { lock (_gate) foreach (var section in _sections) section.Done = false; }

        private class Section
        {
            public Assembly Source;
            public Type Type;
            public string[] Header;
            public readonly List<string> Lines = new List<string>();
            public volatile bool Done;
        }

        private static readonly object _gate = new object();
        private static readonly List<Section> _sections = new List<Section>();
        [ThreadStatic] private static int _putting;
        [ThreadStatic] private static List<Section> _making;

        private static void Read(Assembly source, TextReader reader)
        {
            Section section = null;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
                if (line.StartsWith("["))
                {
                    var name = line.Trim().Trim('[', ']');
                    section = new Section { Source = source, Type = FindType(source, name) ?? throw new InvalidOperationException("ReferenceRows.txt: no entity type " + name) };
                    _sections.Add(section);
                    continue;
                }
                if (section.Header == null) { section.Header = line.Split('\t').Select(h => h.Trim()).ToArray(); continue; }
                section.Lines.Add(line);
            }
        }

        private static void Materialize(Section section)
        {
            var making = _making ?? (_making = new List<Section>());
            if (section.Done || making.Contains(section)) return;
            RuntimeHelpers.RunClassConstructor(section.Type.TypeHandle);
            if (section.Done) return;
            making.Add(section);
            _putting++;
            try
            {
                var rows = new List<BaseObject>();
                foreach (var line in section.Lines)
                {
                    var values = line.Split('\t');
                    var row = (BaseObject)Activator.CreateInstance(section.Type, true);
                    for (var i = 0; i < section.Header.Length && i < values.Length; i++)
                    {
                        var text = values[i].Trim();
                        if (text.Length == 0) continue;
                        var column = section.Header[i];
                        if (text.StartsWith("@"))
                        {
                            var target = text.Substring(1).Split(':');
                            var targetType = FindType(section.Source, target[0]) ?? throw new InvalidOperationException("ReferenceRows.txt: no entity type " + target[0]);
                            Assign(row, column, ObjectStore.Find(targetType, int.Parse(target[1])));
                            continue;
                        }
                        Assign(row, column, text);
                    }
                    rows.Add(row);
                }
                // Only storing takes the lock, and storing runs no entity code.
                lock (section)
                    if (!section.Done)
                    {
                        foreach (var row in rows) ObjectStore.Put(row);
                        section.Done = true;
                    }
            }
            finally { _putting--; making.Remove(section); }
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
