/*
 * Links a lot participant and its protocol entry to the legal ground for its rejection, stored as
 * an ORM entity; AllBaseAttributes builds a new PathsCollection on every read.
 */
using System;
using System.Runtime.Serialization.Json;
using ORM.Engine;

namespace Order.Common
{
    [Serializable]
    public class LotParticipantRejectByLaw : BaseObject
    {
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                return new PathsCollection(_PathsSetOfCurrentClass);
            }
        }


        public int ID { get; set; }

        public LotParticipant LotParticipant { get; set; }

        public ProtocolLotParticipant ProtocolLotParticipant { get; set; }
        
        public RejectTypeByLaw RejectTypeByLaw { get; set; }
    }
}
