// Stand-in for the outside common tools library: the Description attribute that gives
// enum members their display text.
using System;

namespace CommonTools
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class DescriptionAttribute : Attribute
    {
        public DescriptionAttribute(string description)
        {
            Description = description;
        }

        public string Description { get; private set; }
    }
}
