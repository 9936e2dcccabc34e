/*
 * Models one purchase item of a reduction lot. It holds its ReductionLot, its OKPD classifier both
 * as a reference and as a code string, a name, a unit from nsiOKEI, and a price, quantity and sum.
 * Quantities is a child list tying related records to this item. No member computes anything; the
 * properties only carry values.
 */
using ORM.Engine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Order.Common
{
    [Serializable]
    public partial class ReductionLotObject : BaseObject // Предмет лота редукциона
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
        [DataMember]
        public ReductionLot ReductionLot // Лот редукциона
        {
            get;
            set;
        }


        [DataMember]
        public OKPD OKPD // ОКПД
        {
            get;
            set;
        }

        [DataMember]
        public string OkpdCode // Код по ОКПД в формате XX.XX[.XX[.XXX]]
        {
            get;
            set;
        }

        [DataMember]
        public string Name // Наименование предмета закупки
        {
            get;
            set;
        }
        [DataMember]
        public nsiOKEI OKEI // ОКЕИ
        {
            get;
            set;
        }

        /// <summary>
        /// Price, Quantity and Sum are nullable, so a missing value stays null rather than 0; Sum
        /// is stored separately and is not computed from Price and Quantity here.
        /// </summary>
        [DataMember]
        public decimal? Price // Цена за единицу измерения
        {
            get;
            set;
        }

        [DataMember]
        public double? Quantity // Количество предмета закупки
        {
            get;
            set;
        }
        [DataMember]
        public decimal? Sum // Сумма
        {
            get;
            set;
        }


        #endregion

        #region Joined Attributes

        #endregion

        #region Reverse Attributes
        /// <summary>
        /// Get-only, so callers can change the list's contents but cannot replace the list itself.
        /// </summary>
        [DataMember]
        [Child]
        public ChildList Quantities
        {
            get;
        }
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
