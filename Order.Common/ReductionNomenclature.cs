/*
 * Pairs one Reduction with one OKDP nomenclature entry. Covering several entries for a single
 * reduction therefore takes one instance per entry, each with its own ID. It carries data only.
 */
using ORM.Engine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Order.Common
{
    [Serializable]
    public class ReductionNomenclature : BaseObject // Номенклатура редукциона
    {
        #region Keys

        [DataMember]
        public int ID
        {
            get;
            set;
        }

        #endregion

        #region Own Attributes
        [DataMember]
        public Reduction Reduction // Редукцион
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing here prevents the same OKDP from being linked twice to one Reduction.
        /// </summary>
        [DataMember]
        public OKDP OKDP // ОКПД (номенклатура)
        {
            get;
            set;
        }


        #endregion

        #region Joined Attributes

        #endregion

        #region Reverse Attributes

        #endregion

        #region Paths

        public static PathsCollection AllBaseAttributes
        {
            get
            {
                // Returns null rather than an empty collection.
                return null;
            }
        }

        #endregion

        #region Create & Update


        #endregion

        #region Copy


        #endregion

        #region Objects Comparer

        #endregion
    }
}
