/*
 * Exposes the protocol's ProtocolLotParticipants to code that works through IProtocol.
 */
using System.Collections.Generic;
using System.Linq;

namespace Order.Common
{
	public partial class ReductionProtocol : IProtocol<ProtocolLotParticipant>
	{
		/// <summary>The protocol's lot participants (its ProtocolLotParticipants list).</summary>
		IEnumerable<ProtocolLotParticipant> IProtocol<ProtocolLotParticipant>.LotParticipants
		{
			// Cast runs lazily, converting each element as the caller enumerates.
			get { return this.ProtocolLotParticipants.Cast<ProtocolLotParticipant>(); }
		}
	}
}
