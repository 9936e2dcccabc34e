// Stands in for the platform's ORM: the typed child list (ChildList<T>) that an owner exposes for one child type.
using System.Collections.Generic;
using System.Linq;

namespace ORM.Engine
{
    /// <summary>The children of type T of an owner, found by the children's back-reference to it.</summary>
    [System.Serializable]
    public class ChildList<T> : ChildList where T : BaseObject
    {
        public ChildList(BaseObject owner, string backReference) : base(owner, typeof(T), backReference) { }

        /// <summary>The children, read from the store on every use.</summary>
        public List<T> Collection => this.Cast<T>().ToList();

        /// <summary>The children as a list of T.</summary>
        public List<T> ToList() => Collection;
    }
}
