using System.Collections.Generic;
using System.Linq;

namespace Order.Common.Documents.Generating
{
    public abstract partial class MSWordDocumentGenerator
    {
        /// <summary>
        /// A generator of its own has no single fields; derived generators add theirs to the base
        /// ones.
        /// </summary>
        protected virtual partial IEnumerable<Field> CreateSingleFields()
        {
            return Enumerable.Empty<Field>();
        }

        protected virtual partial IEnumerable<TableFields> CreateTableFields()
        {
            return Enumerable.Empty<TableFields>();
        }

        protected virtual partial IEnumerable<TableRepeater> CreateTableRepeaters()
        {
            return Enumerable.Empty<TableRepeater>();
        }
    }
}
