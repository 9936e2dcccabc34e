using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// A table found by its marker text whose columns are paths with getters: one row for the
    /// generator's object, each cell (in the columns' order) the getter's values one per line.
    /// </summary>
    public class PathsTableFields : TableFields
    {
        public PathsTableFields(string findString, PathsCollection columns)
            : base(new Field(findString, (o, f) => null),
                   columns.Select((c, i) => new Field(c.Name, (o, f) => string.Join(Environment.NewLine, ((IEnumerable<object>)c.GetValue(o) ?? Enumerable.Empty<object>()).Select(v => Convert.ToString(v)))) { CellIndex = (i + 1).ToString() }).ToArray())
        {
            Placeholder = findString;
        }

        public override IEnumerable<BaseObject> GetValue(BaseObject baseObject)
        {
            return baseObject == null ? Enumerable.Empty<BaseObject>() : new[] { baseObject };
        }
    }
}
