using System.Collections.Generic;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// Разделитель, значения которого определяет делегат
    /// </summary>
    public class DelegateSplitField : SplitField
    {
        /// <summary>
        /// Overrides SplitField.GetValues to supply the split values for the given base object.
        /// </summary>
        public override IEnumerable<object> GetValues(BaseObject baseObject)
        {
            return null;
        }
    }
}
