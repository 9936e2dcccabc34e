using System;

namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// Marked Serializable, so both id fields are serialized with it.
    /// </summary>
    [Serializable]
    public class SecondProtocolDocumentGeneratorCreator : IDocumentGeneratorCreator
    {
        private int _templateId;
        private int _protocolId;

        public SecondProtocolDocumentGeneratorCreator(int templateId, int protocolId) { }

        public IDocumentGenerator Create() { return null; }
    }
}
