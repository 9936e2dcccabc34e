using System;
using System.Linq;
using System.Runtime.CompilerServices;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Тип решения заказчика
    /// </summary>
    [Serializable]
    public class OosChangePossibleType : BaseObject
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
            // A new collection is built on every call, so a caller can add paths to the result
            // without changing the set other callers get.
            get
            {
                // The local collection starts empty, so the default set holds only the base
                // attributes; ID, Name and Description must be requested explicitly.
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
