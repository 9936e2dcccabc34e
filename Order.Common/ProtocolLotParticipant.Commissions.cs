/*
 * Gives ProtocolLotParticipant typed views of its LotParticipantCommissions list: a lazily cast
 * sequence of commission decisions and a list of base objects.
 */
namespace Order.Common
{
    using System.Collections.Generic;
    using System.Linq;
    using ORM.Engine;

    public partial class ProtocolLotParticipant
    {
        public int Id
        {
            get { return ID; }
        }

        /// <summary>Решения членов комиссии (the LotParticipantCommissions list, typed).</summary>
        public IEnumerable<LotParticipantCommission> Commissions
        {
            get { return LotParticipantCommissions.Cast<LotParticipantCommission>(); }
        }

        /// <summary>Решения членов комиссии as a list.</summary>
        public List<BaseObject> ListLotParticipantCommissions
        {
            // ToList builds a new list on every read, so adding to or removing from the result
            // leaves LotParticipantCommissions unchanged.
            get { return LotParticipantCommissions.Cast<BaseObject>().ToList(); }
        }
    }
}
