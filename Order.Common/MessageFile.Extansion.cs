using System;
using System.Collections;

namespace Order.Common
{
    public partial class MessageFile
    {
        /// <summary>
        /// Документ вложения как перечисление: один документ или ни одного, если он не задан.
        /// </summary>
        public IEnumerable Extansion
        {
            get { return DocumentFile == null ? new object[0] : new object[] { DocumentFile }; }
        }
    }
}
