/*
 * Keeps a template ID and protocol ID and passes them unchanged into a new
 * FirstProtocolDocumentGenerator on every Create call.
 */
using ZENTANO.Common.Extentions.Basic;
using System;

namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// Serializable, so both stored IDs are kept when the creator is serialized.
    /// </summary>
    [Serializable]
    public class FirstProtocolDocumentGeneratorCreator : IDocumentGeneratorCreator
    {
        private int _templateId;
        private int _protocolId;

        public FirstProtocolDocumentGeneratorCreator(int templateId, int protocolId)
        {
            _templateId = templateId;
            _protocolId = protocolId;
        }

        public IDocumentGenerator Create() { return new FirstProtocolDocumentGenerator(_templateId, _protocolId); }

    }
}
