using System;
using System.Linq;
using System.Runtime.CompilerServices;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Links one order to an unplanned check, with an optional lot for a reduction or one-sided
    /// termination.
    /// </summary>
    [Serializable]
    public class OosCheckedOrder : BaseObject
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
            // This is static and hidden with new, so it is picked by the declared type; code
            // written against BaseObject gets the base set, not this one.
            get
            {
                // Nothing of this class is added, so UnplannedCheck, Reduction and LotNumber load
                // only when their paths are given explicitly.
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
        /// Сокращение сроков исполнения контракта
        /// </summary>
        public Reduction Reduction { get; set; }

        /// <summary>
        /// Расторжение контракта в одностороннем порядке
        /// </summary>
        public ReductionLot ReductionLot { get; set; }

        /// <summary>
        /// Номер лота в контракте для сокращения/расторжения по лоту
        /// </summary>
        public int? LotNumber { get; set; }

        /// <summary>
        /// Информация по лоту, не заполняется
        /// </summary>
        public string LotInfo { get; set; }

        /// <summary>
        /// Информация по заказу не заполняется, VIRTUAL
        /// </summary>
        public string Info { get; set; }
        #endregion

        #region Private Data Members
        #endregion

        #region Public Methods
        #endregion

    }
}
