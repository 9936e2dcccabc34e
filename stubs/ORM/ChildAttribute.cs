// Stands in for the platform's ORM: the mapping mark of a reverse (child list) attribute.
using System;

namespace ORM.Engine
{
    /// <summary>The property is a list of child objects that refer back to the owner.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ChildAttribute : Attribute { }
}
