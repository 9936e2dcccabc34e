using System.Collections.Generic;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// Список полей, значения которых определяет делегат
    /// </summary>
    public class DelegateTableFields : TableFields
    {
        /// <summary>
        /// Overrides TableFields.GetValue to supply the row objects for the given base object.
        /// </summary>
        public override IEnumerable<BaseObject> GetValue(BaseObject baseObject)
        {
            return null;
        }
    }
}
