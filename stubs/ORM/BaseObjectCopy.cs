// Stands in for the platform's ORM: the copy and reset members of BaseObject (CopyTo, ResetFieldValue), the
// AfterLoad hook of the entities and the one-step attribute read (GetAttributeValue) that data objects override. They work on the one attribute dictionary and the entity's own fields.
using System.Collections;
using System.Linq;
using System.Reflection;

namespace ORM.Engine
{
    public partial class BaseObject
    {
        /// <summary>
        /// Runs after the object's fields were read. The in-memory store keeps the objects themselves, so a load
        /// reads no fields and nothing calls it; entities chain to it from their overrides.
        /// </summary>
        protected virtual void AfterLoad() { }

        /// <summary>
        /// Copies the attribute values and the fields of the entity's own classes into the copy, except the ID,
        /// the child lists (they belong to their owner) and the fields whose name (or property name) is a key of
        /// <paramref name="excludeFields"/>.
        /// </summary>
        public virtual void CopyTo(BaseObject obj, Hashtable excludeFields)
        {
            bool Excluded(string name) => name == "ID" || (excludeFields != null && excludeFields.ContainsKey(name));
            foreach (var pair in _values.ToList())
                if (!Excluded(pair.Key) && !(pair.Value is ChildList))
                    obj._values[pair.Key] = pair.Value;
            for (var t = GetType(); t != null && t != typeof(BaseObject); t = t.BaseType)
            {
                if (!t.IsInstanceOfType(obj)) continue;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var name = f.Name.StartsWith("<") ? f.Name.Substring(1, f.Name.IndexOf('>') - 1) : f.Name;
                    if (f.IsInitOnly || Excluded(name) || Excluded(f.Name) || typeof(ChildList).IsAssignableFrom(f.FieldType)) continue;
                    f.SetValue(obj, f.GetValue(this));
                }
            }
        }

        /// <summary>The value of one step of a path (an attribute name): the attribute, else the property of that name.</summary>
        public virtual object GetAttributeValue(string step) => PathReader.Read(this, step);

        /// <summary>Forgets the attribute's value: it reads as unset (default) again.</summary>
        public void ResetFieldValue(string name) => _values.Remove(name);
    }
}
