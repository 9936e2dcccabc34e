using System.Collections.Generic;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// Разделитель, значения которого определяет делегат
    /// </summary>
    public class DelegateSplitField : SplitField
    {
        private readonly System.Func<BaseObject, IEnumerable<object>> _getValues;

        /// <summary>
        /// Разделитель с этим именем, значения которого дает делегат.
        /// </summary>
        public DelegateSplitField(string name, System.Func<BaseObject, IEnumerable<object>> getValues)
            : base(name)
        {
            _getValues = getValues;
        }

        /// <summary>
        /// Overrides SplitField.GetValues to supply the split values for the given base object: the
        /// delegate's values.
        /// </summary>
        public override IEnumerable<object> GetValues(BaseObject baseObject)
        {
            return _getValues(baseObject);
        }
    }
}
