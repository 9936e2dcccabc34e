namespace Order.Common
{
    #region Usings

    using System;
    using ORM.Engine;

    #endregion

    /// <summary>
    /// Факты приостановления торгов.
    /// </summary>
    /// <package>Galbevia.Orders</package>
    [Serializable]
    public class OosTenderSuspension : BaseObject
    {
        #region Поля

        /// <summary>
        /// Идентификатор.
        /// </summary>
        private int id = Int32.MinValue;

        /// <summary>
        /// Жалоба, по которой приостановлена закупка.
        /// </summary>
        private OosComplaint complaint;

        /// <summary>
        /// Организация, осуществившая приостановление закупки/процедуры.
        /// </summary>
        private OosOrganizationReference organization;

        /// <summary>
        /// Дата приостановления.
        /// </summary>
        private DateTime date = DateTime.MinValue;

        /// <summary>
        /// Дата публикации.
        /// </summary>
        private DateTime publishDate = DateTime.MinValue;

        /// <summary>
        /// В действии.
        /// </summary>
        private bool suspended = true;

        /// <summary>
        /// Снижения начальной максимальной цены договора.
        /// </summary>
        private ChildList reductions;

        #endregion

        #region Свойства

        /// <summary>
        /// Gets or sets Идентификатор.
        /// </summary>
        public int ID
        {
            // Until the ID is set, this returns Int32.MinValue, which marks a suspension that has
            // no identifier yet.
            get
            {
                return this.id;
            }

            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Gets or sets Жалоба, по которой приостановлена закупка.
        /// </summary>
        public OosComplaint Complaint
        {
            get
            {
                return this.complaint;
            }

            // The complaint reference is stored as given and may be null. It is not compared with
            // Organization.
            set
            {
                this.complaint = value;
            }
        }

        /// <summary>
        /// Gets or sets Организация, осуществившая приостановление закупки/процедуры.
        /// </summary>
        public OosOrganizationReference Organization
        {
            get
            {
                return this.organization;
            }

            set
            {
                this.organization = value;
            }
        }

        /// <summary>
        /// Gets or sets Дата приостановления.
        /// </summary>
        public DateTime Date
        {
            // Until the date is set, this returns DateTime.MinValue, so a comparison with other
            // dates treats an unset date as the earliest possible.
            get
            {
                return this.date;
            }

            // No ordering against PublishDate is enforced. A suspension date later than the
            // publish date is accepted.
            set
            {
                this.date = value;
            }
        }

        /// <summary>
        /// Gets or sets Дата публикации.
        /// </summary>
        public DateTime PublishDate
        {
            // Until the publish date is set, this returns DateTime.MinValue, which is
            // indistinguishable from a date that really is that minimum.
            get
            {
                return this.publishDate;
            }

            set
            {
                this.publishDate = value;
            }
        }

        /// <summary>
        /// Gets or sets В действии.
        /// </summary>
        public bool Suspended
        {
            // A new instance reads true, so a record counts as in effect until false is set
            // explicitly.
            get
            {
                return this.suspended;
            }

            set
            {
                this.suspended = value;
            }
        }

        /// <summary>
        /// Gets Снижения начальной максимальной цены договора.
        /// </summary>
        public ChildList Reductions
        {
            // There is no setter, so callers can only change the contents of the list that this
            // getter returns, never replace the list itself.
            get
            {
                return this.reductions;
            }
        }

        /// <summary>
        /// Путь к полям объекта.
        /// </summary>
        public static PathsCollection AllBaseAttributes { get; } = null;

        #endregion

        #region Методы
        #endregion
    }
}
