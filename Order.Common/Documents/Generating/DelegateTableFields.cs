using System.Collections.Generic;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// Список полей, значения которых определяет делегат
    /// </summary>
    public class DelegateTableFields : TableFields
    {
        private readonly System.Func<BaseObject, IEnumerable<BaseObject>> _getValue;

        /// <summary>
        /// Таблица с этими полями, строки которой дает делегат.
        /// </summary>
        public DelegateTableFields(System.Func<BaseObject, IEnumerable<BaseObject>> getValue, Field rowMarkerField, params Field[] rowFields)
            : base(rowMarkerField, rowFields)
        {
            _getValue = getValue;
        }

        /// <summary>
        /// Overrides TableFields.GetValue to supply the row objects for the given base object: the
        /// delegate's objects.
        /// </summary>
        public override IEnumerable<BaseObject> GetValue(BaseObject baseObject)
        {
            return _getValue(baseObject);
        }
    }
}
