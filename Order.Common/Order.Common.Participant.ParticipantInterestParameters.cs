/*
 * Holds a participant's price bounds of interest, ProcedurePriceMin and ProcedurePriceMax,
 * persisted through BaseObject's GetValue and SetValue under
 * ParticipantInterestParameterses.Fields keys. AllBaseAttributes returns a new collection of the
 * three paths on every read. Unlike the goods and region interest classes, it lists no Participant
 * field.
 */
using System;
using ORM.Engine;
using Order.Common.Types;
using Telsavel.Models;

namespace Order.Common
{
    [Serializable]
    public class ParticipantInterestParameters : BaseObject
    {
        #region ПоляКласса
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                PathsCollection allpaths = new PathsCollection();
                allpaths.Add(new Path(typeof(ParticipantInterestParameters), ParticipantInterestParameterses.Fields.ID));
                allpaths.Add(new Path(typeof(ParticipantInterestParameters), ParticipantInterestParameterses.Fields.ProcedurePriceMin));
                allpaths.Add(new Path(typeof(ParticipantInterestParameters), ParticipantInterestParameterses.Fields.ProcedurePriceMax));
                return allpaths;
            }
        }
        #endregion //ПоляКласса

        #region СвойстваОбъекта
        public int ID
        {
            get { return GetValue<int>(ParticipantInterestParameterses.Fields.ID); }
            set { SetValue(ParticipantInterestParameterses.Fields.ID, value); }
        }
        /// <summary>
        /// Nullable, so either bound can be absent independently of the other.
        /// </summary>
        public decimal? ProcedurePriceMin
        {
            get { return GetValue<decimal?>(ParticipantInterestParameterses.Fields.ProcedurePriceMin); }
            set { SetValue(ParticipantInterestParameterses.Fields.ProcedurePriceMin, value); }
        }
        /// <summary>
        /// The class does not compare this value with ProcedurePriceMin.
        /// </summary>
        public decimal? ProcedurePriceMax
        {
            get { return GetValue<decimal?>(ParticipantInterestParameterses.Fields.ProcedurePriceMax); }
            set { SetValue(ParticipantInterestParameterses.Fields.ProcedurePriceMax, value); }
        }
        #endregion
    }
}
