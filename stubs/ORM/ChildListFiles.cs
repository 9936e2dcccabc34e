// Stands in for the platform's ORM: looking up the files of a child list by the name they are kept under.
using System;
using System.Linq;

namespace ORM.Engine
{
    public partial class ChildList
    {
        /// <summary>
        /// The files of the list whose Name attribute is the given name (exactMatch false: starts with it);
        /// null when none is.
        /// </summary>
        public BaseObject[] GetFilesByName(string name, bool exactMatch = true)
        {
            var found = Items.Where(o =>
            {
                var fileName = PathReader.Read(o, "Name") as string;
                return fileName != null && (exactMatch ? fileName == name : fileName.StartsWith(name, StringComparison.Ordinal));
            }).ToArray();
            return found.Length == 0 ? null : found;
        }
    }
}
