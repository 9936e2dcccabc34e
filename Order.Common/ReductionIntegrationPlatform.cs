/*
 * Describes an integration platform as an ID and a name; ReductionIntegrationReferencing refers to
 * it through its ReductionIntegrationPlatform property.
 */
using ORM.Engine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Order.Common
{
    [Serializable]
    public class ReductionIntegrationPlatform : BaseObject // Интеграционная платформа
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

        /// <summary>
        /// Name is not validated here, so null or duplicate names are accepted by this class.
        /// </summary>
        [DataMember]
        public string Name // Наименование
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
                // Returns null, so code reading AllBaseAttributes gets no path collection for this
                // type.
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
