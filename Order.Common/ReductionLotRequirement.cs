/*
 * Stores one requirement attached to a reduction lot: the owning ReductionLot, the RequirementType
 * that classifies it, and the requirement's text. It holds data only, and no member checks that
 * Content fits the type.
 */
using ORM.Engine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Order.Common
{
    [Serializable]
    public class ReductionLotRequirement : BaseObject // Требования к лоту редукциона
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
        public ReductionLot ReductionLot // Лот редукциона
        {
            get;
            set;
        }

        [DataMember]
        public RequirementType RequirementType // Тип требования
        {
            get;
            set;
        }

        /// <summary>
        /// Content is free text, so its format depends on whoever writes it; an empty or null value
        /// is not rejected here.
        /// </summary>
        [DataMember]
        public string Content // Строковое представление требования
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

        /// <summary>
        /// As in the other entities, the path set is null.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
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
