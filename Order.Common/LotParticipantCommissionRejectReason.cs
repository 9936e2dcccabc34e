/*
 * Holds one reason for rejecting a participant's bid after a commission decision. It links a
 * LotParticipantCommission to an nsiRejectReason and adds free-text comment. The class is a plain
 * data entity with auto-properties and no logic of its own, so any rule that ties reasons to
 * decisions lives outside it.
 */
using ORM.Engine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Order.Common
{
    [Serializable]
    public class LotParticipantCommissionRejectReason : BaseObject // Причина отклонения заявки после проведения комиссии
    {
        #region Keys

        /// <summary>
        /// Key property; nothing here assigns or checks it, so a new instance holds 0 until the ID
        /// is set.
        /// </summary>
        [DataMember]
        public int ID
        {
            get;
            set;
        }

        #endregion

        #region Own Attributes

        [DataMember]
        public LotParticipantCommission LotParticipantCommission // Решение комиссии для заявки
        {
            get;
            set;
        }

        [DataMember]
        public nsiRejectReason RejectReason // Причина отклонения
        {
            get;
            set;
        }

        [DataMember]
        public string Comment // Комментарий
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
