/*
 * Links a participant to an OKDP item of interest and is stored through the ORM engine's
 * BaseObject value storage. AllBaseAttributes returns a new collection of the three field paths:
 * ID, Participant and OKDP. Each property reads and writes the same fields by their
 * ParticipantInterestGoods.Fields key.
 */
using System;
using ORM.Engine;
using Order.Common.Types;
using Telsavel.Models;

namespace Order.Common
{
    [Serializable]
    public class ParticipantInterestGood : BaseObject
    {
        #region ПоляКласса
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                PathsCollection allpaths = new PathsCollection();
                allpaths.Add(new Path(typeof(ParticipantInterestGood), ParticipantInterestGoods.Fields.ID));
                allpaths.Add(new Path(typeof(ParticipantInterestGood), ParticipantInterestGoods.Fields.Participant));
                allpaths.Add(new Path(typeof(ParticipantInterestGood), ParticipantInterestGoods.Fields.OKDP));
                return allpaths;
            }
        }
        #endregion //ПоляКласса

        #region СвойстваОбъекта
        public int ID
        {
            get { return GetValue<int>(ParticipantInterestGoods.Fields.ID); }
            set { SetValue(ParticipantInterestGoods.Fields.ID, value); }
        }
        /// <summary>
        /// Holds the linked Participant object itself rather than its numeric id.
        /// </summary>
        public Participant Participant
        {
            get { return GetValue<Participant>(ParticipantInterestGoods.Fields.Participant); }
            set { SetValue(ParticipantInterestGoods.Fields.Participant, value); }
        }
        /// <summary>
        /// The property and its type share the name OKDP, and the value is read back as an OKDP
        /// object.
        /// </summary>
        public OKDP OKDP
        {
            get { return GetValue<OKDP>(ParticipantInterestGoods.Fields.OKDP); }
            set { SetValue(ParticipantInterestGoods.Fields.OKDP, value); }
        }
        #endregion
    }
}
