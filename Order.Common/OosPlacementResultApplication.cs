namespace Order.Common
{
    #region Usings

    using System;
    using ORM.Engine;

    #endregion

    /// <summary>
    /// Заявка на протокол размещения.
    /// </summary>
    /// <package>Galbevia.Orders</package>
    [Serializable]
    public class OosPlacementResultApplication : BaseObject
    {
        #region Поля

        /// <summary>
        /// Идентификатор.
        /// </summary>
        private int id = Int32.MinValue;

        /// <summary>
        /// Результат размещения по уведомлению.
        /// </summary>
        private OosPlacementResult placementResult;

        /// <summary>
        /// Реестровый номер.
        /// </summary>
        private string journalNumber = String.Empty;

        /// <summary>
        /// Заключение контракта.
        /// </summary>
        private OosContractConclusionType contractConclusion;

        /// <summary>
        /// Вид заявки
        /// </summary>
        private OosMakingType makingType;

        #endregion

        #region Свойства

        /// <summary>
        /// Gets or sets Идентификатор.
        /// </summary>
        public int ID
        {
            // Until the ID is set, this returns Int32.MinValue, so a record that has not been
            // given an identifier can be told apart from one that has.
            get
            {
                return this.id;
            }

            // The setter accepts any int, including zero and negatives. It does not check whether
            // the value is unique.
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Gets or sets Результат размещения по уведомлению.
        /// </summary>
        public OosPlacementResult PlacementResult
        {
            get
            {
                return this.placementResult;
            }

            // The reference is stored as given and may be null. The setter does not check it
            // against this application's other fields.
            set
            {
                this.placementResult = value;
            }
        }

        /// <summary>
        /// Gets or sets Реестровый номер.
        /// </summary>
        public string JournalNumber
        {
            get
            {
                return this.journalNumber;
            }

            // Null is accepted and replaces the String.Empty default, so callers cannot assume the
            // registry number is non-null once it has been assigned.
            set
            {
                this.journalNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets Заключение контракта.
        /// </summary>
        public OosContractConclusionType ContractConclusion
        {
            get
            {
                return this.contractConclusion;
            }

            // Setting the conclusion type does no validation against MakingType; the two values
            // are stored independently.
            set
            {
                this.contractConclusion = value;
            }
        }

        /// <summary>
        /// Gets or sets Вид заявки.
        /// </summary>
        public OosMakingType MakingType
        {
            get
            {
                return this.makingType;
            }

            set
            {
                this.makingType = value;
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
