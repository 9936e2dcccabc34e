using System;

namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// Генератор документа первого протокола: the fields and tables every protocol of a procedure has.
    /// </summary>
    [Serializable]
    public class FirstProtocolDocumentGenerator : ProtocolDocumentGenerator
    {
        public FirstProtocolDocumentGenerator(object templatePrimaryKey, object protocolPrimaryKey)
            : base(templatePrimaryKey, protocolPrimaryKey)
        {
        }
    }
}
