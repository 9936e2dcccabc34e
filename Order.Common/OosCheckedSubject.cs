using System;
using System.Linq;
using System.Runtime.CompilerServices;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Links a subject of an unplanned check to its kind and organisation.
    /// </summary>
    [Serializable]
    public class OosCheckedSubject : BaseObject
    {
        #region Constructors
        #endregion

        #region Overriden Methods

        /// <summary>
        /// Получить набор атрибутов по умолчанию (по умолчанию содержит только ObjectName)
        /// Вместе с базовым
        /// </summary>
        static public new PathsCollection AllBaseAttributes
        {
            // Static and hidden with new, so the set used depends on the declared type, not on the
            // runtime object.
            get
            {
                // Only the base attributes are returned; the references UnplannedCheck,
                // SubjectKind and Organization must be added as paths to be loaded.
                return new PathsCollection().Concat(BaseObject.AllBaseAttributes);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Ссылка на Внеплановую проверку
        /// </summary>
        public OosUnplannedCheck UnplannedCheck { get; set; }
        
        /// <summary>
        /// Тип объекта проверки
        /// </summary>
        public OosCheckSubjectKindType SubjectKind { get; set; }
        
        /// <summary>
        /// Организация
        /// </summary>
        public OosOrganizationReference Organization { get; set; }

        /// <summary>
        /// Комиссия
        /// </summary>
        public string CommissionInfo { get; set; }
        #endregion

        #region Private Data Members
        #endregion

        #region Public Methods
        #endregion

    }
}
