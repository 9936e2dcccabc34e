namespace Order.Common
{
    using System;
    using System.Collections.Generic;
    using ORM.Engine;
    using System.Xml.Serialization;

    /// <summary>
    /// Kind of auction or tender. The named static instances below list every kind offered.
    /// </summary>
    [Serializable]
    public partial class ProcedureType : BaseObject
    {
        /// <summary>
        /// Each static type getter in this class returns null. Two types compared with == or Equals
        /// are therefore indistinguishable, and a null check cannot confirm that a type was set.
        /// </summary>
        public static ProcedureType Аукцион_заказчика
        {
            get
            {
                return null;
            }
        }
        public static ProcedureType Аукцион_продавца
        {
            get
            {
                return null;
            }
        }
        public static ProcedureType Объявление_о_продаже
        {
            get
            {
                return null;
            }
        }
        public static ProcedureType Аукцион_по_продаже_имущества_должника
        {
            get
            {
                return null;
            }
        }
        public static ProcedureType Публичные_предложения_по_продаже_имущества_должников
        {
            get
            {
                return null;
            }
        }
        public static ProcedureType Аукцион_покупателя
        {
            get
            {
                return null;
            }
        }
        public static ProcedureType Запрос_предложений
        {
            get
            {
                return null;
            }
        }
        public static ProcedureType Запрос_цен
        {
            get
            {
                return null;
            }
        }
        public static ProcedureType Простая_процедура_закупки
        {
            get
            {
                return null;
            }
        }
        public static ProcedureType Закрытый_конкурс
        {
            get
            {
                return null;
            }
        }
        public static ProcedureType Открытый_конкурс
        {
            get
            {
                return null;
            }
        }
        public static ProcedureType Закрытые_конкурентные_переговоры
        {
            get
            {
                return null;
            }
        }
        public static ProcedureType Открытые_конкурентные_переговоры
        {
            get
            {
                return null;
            }
        }
        public static ProcedureType Закрытый_запрос_предложений
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Returns null, not an empty sequence. A foreach over the result throws
        /// NullReferenceException, so callers must test for null first.
        /// </summary>
        public static IEnumerable<ProcedureType> GetAllProcedureTypes()
        {
            return null;
        }
        public static ORM.Engine.PathsCollection AllBaseAttributes
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// The getter always returns 0 and the setter discards its input, so lookups by ID cannot
        /// tell records apart.
        /// </summary>
        public int ID
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }
        /// <summary>
        /// Name returns null even after a value is assigned, so display code needs a fallback.
        /// </summary>
        public string Name
        {
            get
            {
                return null;
            }

            set
            {
            }
        }
    }
}
