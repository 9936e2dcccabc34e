using System;
using System.Linq;
using System.Runtime.CompilerServices;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Lookup of subject kinds, keyed by a byte ID, so at most 256 distinct values fit.
    /// </summary>
    [Serializable]
    public class OosCheckSubjectKindType : BaseObject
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
            // Static and hidden with new; it is chosen by the declared type, with no override.
            get
            {
                // The default set adds nothing of this class, so Name and Description must be
                // asked for by path.
                return new PathsCollection().Concat(BaseObject.AllBaseAttributes);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Идентификатор
        /// </summary>
        public byte ID { get; set; }

        /// <summary>
        /// Название
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Описание
        /// </summary>
        public string Description { get; set; }


        #endregion

        #region Private Data Members
        #endregion

        #region Public Methods
        #endregion
    }
}
