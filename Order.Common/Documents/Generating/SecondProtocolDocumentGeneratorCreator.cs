/*
 * Keeps a template ID and protocol ID and hands them unchanged to a new
 * SecondProtocolDocumentGenerator each time Create is called.
 */
using System;

namespace Order.Common.Documents.Generating
{
    [Serializable]
    public class SecondProtocolDocumentGeneratorCreator : IDocumentGeneratorCreator
    {
        private int _templateId;
        private int _protocolId;

        public SecondProtocolDocumentGeneratorCreator(int templateId, int protocolId)
        {
            _templateId = templateId;
            _protocolId = protocolId;
        }

        /// <summary>
        /// No caching: each call returns a separate generator built from the same two IDs.
        /// </summary>
        public IDocumentGenerator Create() { return new SecondProtocolDocumentGenerator(_templateId, _protocolId); }
    }
}
