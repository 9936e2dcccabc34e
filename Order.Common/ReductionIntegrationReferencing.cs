/*
 * Records a transition from an electronic platform to requirements. It ties a number used on the
 * integrated platform to a Customer and to the ReductionIntegrationPlatform it belongs to. All
 * members are auto-properties with no logic, so the links are set by whoever creates the object.
 */
using ORM.Engine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Order.Common
{
    [Serializable]
    public partial class ReductionIntegrationReferencing : BaseObject //Переходы с электронной площадки на требования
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
        /// Number is a string, so leading zeros or letters are kept exactly as given; nothing here
        /// checks that it is unique per platform or per customer.
        /// </summary>
        [DataMember]
        public string Number // Номер на  интегорированной площадке
        {
            get;
            set;
        }
        /// <summary>
        /// Заказчик
        /// </summary>
        [DataMember]
        public Customer Customer
        {
            get;
            set;
        }
        /// <summary>
        /// Интеоргирьванная платформа
        /// </summary>
        [DataMember]
        public ReductionIntegrationPlatform ReductionIntegrationPlatform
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
