using System;
using System.Collections.Generic;
using System.Linq;

namespace Order.Common.Documents.Generating
{
    public partial class SecondProtocolDocumentGenerator
    {
        /// <summary>
        /// The protocol's document made from the template with the ID; with the trading results (ОТК) the
        /// data key is the lot's ID.
        /// </summary>
        public SecondProtocolDocumentGenerator(object templatePrimaryKey, object protocolPrimaryKey)
            : base(templatePrimaryKey, protocolPrimaryKey)
        {
        }

        /// <summary>
        /// The lot the protocol is generated for: the generator's data key is the lot's ID.
        /// </summary>
        protected int LotId
        {
            get { return Convert.ToInt32(DataObjectPrimaryKey); }
        }

        /// <summary>
        /// The applications of the protocol (the protocol's lot participants, the same objects
        /// each time, so changes made to them reach the document); empty without a protocol.
        /// </summary>
        protected List<ProtocolLotParticipant> ProtocolLotsParticipants
        {
            get
            {
                var protocol = ParentObject as IProtocol<ProtocolLotParticipant>;
                return protocol == null ? new List<ProtocolLotParticipant>() : protocol.LotParticipants.ToList();
            }
        }

        /// <summary>
        /// The winning application of the lot when the lot has exactly one; null when it has
        /// none or several.
        /// </summary>
        protected LotParticipant GetSingleLotParticipantWinner()
        {
            var winners = LotParticipant.Find(new LotParticipant.Filter { LotIdEqual = LotId })
                .Where(p => p.IsWinner)
                .Take(2)
                .ToList();
            return winners.Count == 1 ? winners[0] : null;
        }
    }
}
