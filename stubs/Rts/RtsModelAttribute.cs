// Stands in for the platform's field attribute library (Rts.Field.Attributes): the attributes that give an
// entity property its caption, key, required and length marks for the generated edit forms, and the option
// lists of its choice fields.
using System;
using System.Collections.Generic;

namespace Rts.Field.Attributes
{
    /// <summary>The caption of a property on the forms; optionally the path it is reached through.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public class RtsModelAttribute : Attribute
    {
        public RtsModelAttribute(string caption) { Caption = caption; }
        public RtsModelAttribute(string caption, object path) : this(caption) { Path = path; }

        public string Caption { get; }
        public object Path { get; }
    }

    /// <summary>Marks the key property, by its caption.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class RtsModelKeyAttribute : Attribute
    {
        public RtsModelKeyAttribute(string caption) { Caption = caption; }
        public string Caption { get; }
    }

    /// <summary>Marks a property that the form requires, by its caption.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class RtsNotNullModelAttribute : Attribute
    {
        public RtsNotNullModelAttribute() { }
        public RtsNotNullModelAttribute(string caption) { Caption = caption; }
        public string Caption { get; }
    }

    /// <summary>The longest text the form accepts for the property.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class RtsLengthAttribute : Attribute
    {
        public RtsLengthAttribute(int length) { Length = length; }
        public int Length { get; }
    }

    /// <summary>A child list shown on the form under a caption, with the type of its rows.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class RtsChildViewAttribute : Attribute
    {
        public RtsChildViewAttribute(string caption, Type childType) { Caption = caption; ChildType = childType; }
        public string Caption { get; }
        public Type ChildType { get; }
    }

    /// <summary>A choice field: its caption and the options offered.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class RtsModelOptionAttribute : Attribute
    {
        public RtsModelOptionAttribute(string caption, object options) { Caption = caption; Options = options; }
        public string Caption { get; }
        public object Options { get; }
    }

    /// <summary>Which rows of a related list a path reaches.</summary>
    public enum ListRestriction { None, Hierarchy }

    /// <summary>The option lists of choice fields, registered by name.</summary>
    public static class OptionProvider
    {
        private static readonly Dictionary<string, List<string>> _options = new Dictionary<string, List<string>>();

        /// <summary>The options registered under the name (an empty list at first).</summary>
        public static List<string> Get(string name)
        {
            lock (_options)
            {
                if (!_options.TryGetValue(name, out var list)) _options[name] = list = new List<string>();
                return list;
            }
        }
    }
}
