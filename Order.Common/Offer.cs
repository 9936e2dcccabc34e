/*
 * Serializable record of one priced offer in a Reduction by a lot participant, with its time,
 * signature bytes and an optional Guid.
 */
using ORM.Engine;
using System;

namespace Order.Common
{
    [Serializable]
    public class Offer : BaseObject
    {
        public int ID { get; set; }

        public Order.Common.Reduction Reduction { get; set; }

        public Order.Common.LotParticipant LotParticipant { get; set; }

        /// <summary>
        /// Set independently of LotParticipant; nothing in this class keeps the two matching.
        /// </summary>
        public int LotParticipantID { get; set; }

        public DateTime Time { get; set; }

        public decimal Price { get; set; }

        public byte[] Signature { get; set; }

        public string RequestInfo { get; set; }

        public Guid? Guid { get; set; }
    }
}
