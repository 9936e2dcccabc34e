/*
 * Links a participant to a region of interest, stored as a Kladr object, through BaseObject value
 * storage keyed by ParticipantInterestRegions.Fields. AllBaseAttributes returns a new collection
 * of the ID, Participant and Region paths. The properties read and write exactly those fields.
 */
using System;
using ORM.Engine;
using Order.Common.Types;
using Telsavel.Models;

namespace Order.Common
{
    [Serializable]
    public class ParticipantInterestRegion : BaseObject
    {
        #region ПоляКласса
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                PathsCollection allpaths = new PathsCollection();
                allpaths.Add(new Path(typeof(ParticipantInterestRegion), ParticipantInterestRegions.Fields.ID));
                allpaths.Add(new Path(typeof(ParticipantInterestRegion), ParticipantInterestRegions.Fields.Participant));
                allpaths.Add(new Path(typeof(ParticipantInterestRegion), ParticipantInterestRegions.Fields.Region));
                return allpaths;
            }
        }
        #endregion //ПоляКласса

        #region СвойстваОбъекта
        public int ID
        {
            get { return GetValue<int>(ParticipantInterestRegions.Fields.ID); }
            set { SetValue(ParticipantInterestRegions.Fields.ID, value); }
        }
        public Participant Participant
        {
            get { return GetValue<Participant>(ParticipantInterestRegions.Fields.Participant); }
            set { SetValue(ParticipantInterestRegions.Fields.Participant, value); }
        }
        /// <summary>
        /// The property name Region maps to the Region field, and its value is read back as a Kladr
        /// object.
        /// </summary>
        public Kladr Region
        {
            get { return GetValue<Kladr>(ParticipantInterestRegions.Fields.Region); }
            set { SetValue(ParticipantInterestRegions.Fields.Region, value); }
        }
        #endregion
    }
}
