namespace Order.Common
{
    #region Usings

    using System;
    using ORM.Engine;

    #endregion

    /// <summary>
    /// Вид повторного размещения ТО ФСГС 0412800.
    /// </summary>
    /// <package>Galbevia.Orders</package>
    [Serializable]
    public class OosRepeatedPlacementType : BaseObject
    {
        #region Поля

        /// <summary>
        /// ID.
        /// </summary>
        private byte id = byte.MinValue;

        /// <summary>
        /// Наименование.
        /// </summary>
        private string name = String.Empty;

        /// <summary>
        /// Описание.
        /// </summary>
        private string description = String.Empty;

        #endregion

        #region Свойства

        /// <summary>
        /// Gets or sets ID.
        /// </summary>
        public byte ID
        {
            // An unset kind reads as 0, because byte.MinValue is 0. Zero is therefore both the
            // default and a valid byte key.
            get
            {
                return this.id;
            }

            // The ID is limited to the byte range 0–255. A wider source value needs an explicit
            // cast, which can truncate it.
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Gets or sets Наименование.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            // A null name is stored as given, replacing the String.Empty default.
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gets or sets Описание.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }

            // A null description is stored as given, replacing the String.Empty default.
            set
            {
                this.description = value;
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
