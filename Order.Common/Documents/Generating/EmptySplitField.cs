/*
 * A named split field that yields no values: GetValues returns null for any object.
 */
using System.Collections.Generic;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    public class EmptySplitField : SplitField
    {
        public EmptySplitField(string name) : base(name) { }

        public override IEnumerable<object> GetValues(BaseObject baseObject) { return null; }
    }
}
