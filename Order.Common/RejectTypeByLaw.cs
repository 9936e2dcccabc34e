using System;
using System.Runtime.Serialization.Json;

namespace Order.Common
{
    [Serializable]
    public class RejectTypeByLaw : ORM.Engine.BaseObject
    {
        #region Стандартные правовые основания отклонения

        /// <summary>
        /// Отклонен по пп.1-2 ч.6 ст.41.11 44-ФЗ
        /// </summary>
        public static RejectTypeByLaw Отклонен_по_пп_1_2_ч_6_ст_41_11
        {
            get
            {
                // The stored ground of this name (the full human-readable ground, including the
                // article and the law); the name must match the stored row exactly.
                return LoadObject<RejectTypeByLaw>("Name", "Отклонен по пп.1-2 ч.6 ст.41.11 44-ФЗ");
            }
        }

        /// <summary>
        /// Отклонен по пп.1-2 ч.6 ст.69 44-ФЗ
        /// </summary>
        public static RejectTypeByLaw Отклонен_по_пп_1_2_ч_6_ст_69_44_ФЗ
        {
            get
            {
                return LoadObject<RejectTypeByLaw>("Name", "Отклонен по пп.1-2 ч.6 ст.69 44-ФЗ");
            }
        }

        /// <summary>
        /// Не указано
        /// </summary>
        public static RejectTypeByLaw Не_указано
        {
            get
            {
                return LoadObject<RejectTypeByLaw>("Name", "Не указано");
            }
        }

        /// <summary>
        /// Отклонен по п.1 ч.6 ст.41.11 44-ФЗ
        /// </summary>
        public static RejectTypeByLaw Отклонен_по_п_1_ч_6_ст_41_11
        {
            get
            {
                return LoadObject<RejectTypeByLaw>("Name", "Отклонен по п.1 ч.6 ст.41.11 44-ФЗ");
            }
        }

        /// <summary>
        /// Отклонен по п.2 ч.6 ст.41.11 44-ФЗ
        /// </summary>
        public static RejectTypeByLaw Отклонен_по_п_2_ч_6_ст_41_11
        {
            get
            {
                return LoadObject<RejectTypeByLaw>("Name", "Отклонен по п.2 ч.6 ст.41.11 44-ФЗ");
            }
        }

        /// <summary>
        /// Отклонен по ч.4 ст.12
        /// </summary>
        public static RejectTypeByLaw Отклонен_по_ч_4_ст_12
        {
            get
            {
                return LoadObject<RejectTypeByLaw>("Name", "Отклонен по ч.4 ст.12");
            }
        }

        /// <summary>
        /// Отклонен по ч.4 ст.15
        /// </summary>
        public static RejectTypeByLaw Отклонен_по_ч_4_ст_15
        {
            get
            {
                return LoadObject<RejectTypeByLaw>("Name", "Отклонен по ч.4 ст.15");
            }
        }

        /// <summary>
        /// Отклонен по п.1 ч.6 ст.69 44-ФЗ
        /// </summary>
        public static RejectTypeByLaw Отклонен_по_п_1_ч_6_ст_69_44_ФЗ
        {
            get
            {
                return LoadObject<RejectTypeByLaw>("Name", "Отклонен по п.1 ч.6 ст.69 44-ФЗ");
            }
        }

        /// <summary>
        /// Отклонен по п.2 ч.6 ст.69 44-ФЗ
        /// </summary>
        public static RejectTypeByLaw Отклонен_по_п_2_ч_6_ст_69_44_ФЗ
        {
            get
            {
                return LoadObject<RejectTypeByLaw>("Name", "Отклонен по п.2 ч.6 ст.69 44-ФЗ");
            }
        }
        
        /// <summary>
        /// Отклонен по ч.9 ст.31 44-ФЗ
        /// </summary>
        public static RejectTypeByLaw Отклонен_по_ч_9_ст_31_44_ФЗ
        {
            get
            {
                return LoadObject<RejectTypeByLaw>("Name", "Отклонен по ч.9 ст.31 44-ФЗ");
            }
        }

        /// <summary>
        /// Отклонен по чч.9 и 10 ст.31 44-ФЗ
        /// </summary>
        public static RejectTypeByLaw Отклонен_по_чч_9_и_10_ст_31_44_ФЗ
        {
            get
            {
                return LoadObject<RejectTypeByLaw>("Name", "Отклонен по чч.9 и 10 ст.31 44-ФЗ");
            }
        }

        /// <summary>
        /// Отстранен по ч.3 ст.66 44-ФЗ
        /// </summary>
        public static RejectTypeByLaw Отстранен_по_ч_3_ст_66_44_ФЗ
        {
            get
            {
                return LoadObject<RejectTypeByLaw>("Name", "Отстранен по ч.3 ст.66 44-ФЗ");
            }
        }

        /// <summary>
        /// Отстранен по ч.5 ст.66 44-ФЗ
        /// </summary>
        public static RejectTypeByLaw Отстранен_по_ч_5_ст_66_44_ФЗ
        {
            get
            {
                return LoadObject<RejectTypeByLaw>("Name", "Отстранен по ч.5 ст.66 44-ФЗ");
            }
        }
        #endregion


        /// <summary>
        /// This returns a new collection on every call, built from the path set of this class, so
        /// callers can change it freely.
        /// </summary>
        public static ORM.Engine.PathsCollection AllBaseAttributes
        {
            get
            {
                return new ORM.Engine.PathsCollection(_PathsSetOfCurrentClass);
            }
        }


        /// <summary>
        /// The standard grounds above leave this at zero, and only records that have been loaded
        /// carry a real value.
        /// </summary>
        public int ID { get; set; }
        
        public FederalLaw FederalLaw { get; set; }
        
        public string Name { get; set; }
    }
}
