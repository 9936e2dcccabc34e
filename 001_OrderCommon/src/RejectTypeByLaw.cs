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
                RejectTypeByLaw result = new RejectTypeByLaw();
                // Name holds the full human-readable ground, including the article and the law.
                // Other code that matches on it depends on the exact spelling, so edit these
                // strings with care.
                result.Name = "Отклонен по пп.1-2 ч.6 ст.41.11 44-ФЗ";
                result.FederalLaw = FederalLaw.ЗаконОКонтрактнойСистеме_44_ФЗ;
                return result;
            }
        }

        /// <summary>
        /// Отклонен по пп.1-2 ч.6 ст.69 44-ФЗ
        /// </summary>
        public static RejectTypeByLaw Отклонен_по_пп_1_2_ч_6_ст_69_44_ФЗ
        {
            get
            {
                RejectTypeByLaw result = new RejectTypeByLaw();
                result.Name = "Отклонен по пп.1-2 ч.6 ст.69 44-ФЗ";
                result.FederalLaw = FederalLaw.ЗаконОКонтрактнойСистеме_44_ФЗ;
                return result;
            }
        }

        /// <summary>
        /// Не указано
        /// </summary>
        public static RejectTypeByLaw Не_указано
        {
            get
            {
                // A fresh object with ID zero, so it can be used as a default without pointing at
                // any particular stored record.
                RejectTypeByLaw result = new RejectTypeByLaw();
                result.Name = "Не указано";
                result.FederalLaw = FederalLaw.Прочее;
                return result;
            }
        }

        /// <summary>
        /// Отклонен по п.1 ч.6 ст.41.11 44-ФЗ
        /// </summary>
        public static RejectTypeByLaw Отклонен_по_п_1_ч_6_ст_41_11
        {
            get
            {
                RejectTypeByLaw result = new RejectTypeByLaw();
                result.Name = "Отклонен по п.1 ч.6 ст.41.11 44-ФЗ";
                result.FederalLaw = FederalLaw.ЗаконОКонтрактнойСистеме_44_ФЗ;
                return result;
            }
        }

        /// <summary>
        /// Отклонен по п.2 ч.6 ст.41.11 44-ФЗ
        /// </summary>
        public static RejectTypeByLaw Отклонен_по_п_2_ч_6_ст_41_11
        {
            get
            {
                RejectTypeByLaw result = new RejectTypeByLaw();
                result.Name = "Отклонен по п.2 ч.6 ст.41.11 44-ФЗ";
                result.FederalLaw = FederalLaw.ЗаконОКонтрактнойСистеме_44_ФЗ;
                return result;
            }
        }

        /// <summary>
        /// Отклонен по ч.4 ст.12
        /// </summary>
        public static RejectTypeByLaw Отклонен_по_ч_4_ст_12
        {
            get
            {
                RejectTypeByLaw result = new RejectTypeByLaw();
                result.Name = "Отклонен по ч.4 ст.12";
                result.FederalLaw = FederalLaw.ЗаконОКонтрактнойСистеме_44_ФЗ;
                return result;
            }
        }

        /// <summary>
        /// Отклонен по ч.4 ст.15
        /// </summary>
        public static RejectTypeByLaw Отклонен_по_ч_4_ст_15
        {
            get
            {
                RejectTypeByLaw result = new RejectTypeByLaw();
                result.Name = "Отклонен по ч.4 ст.15";
                result.FederalLaw = FederalLaw.ЗаконОКонтрактнойСистеме_44_ФЗ;
                return result;
            }
        }

        /// <summary>
        /// Отклонен по п.1 ч.6 ст.69 44-ФЗ
        /// </summary>
        public static RejectTypeByLaw Отклонен_по_п_1_ч_6_ст_69_44_ФЗ
        {
            get
            {
                RejectTypeByLaw result = new RejectTypeByLaw();
                result.Name = "Отклонен по п.1 ч.6 ст.69 44-ФЗ";
                result.FederalLaw = FederalLaw.ЗаконОКонтрактнойСистеме_44_ФЗ;
                return result;
            }
        }

        /// <summary>
        /// Отклонен по п.2 ч.6 ст.69 44-ФЗ
        /// </summary>
        public static RejectTypeByLaw Отклонен_по_п_2_ч_6_ст_69_44_ФЗ
        {
            get
            {
                RejectTypeByLaw result = new RejectTypeByLaw();
                result.Name = "Отклонен по п.2 ч.6 ст.69 44-ФЗ";
                result.FederalLaw = FederalLaw.ЗаконОКонтрактнойСистеме_44_ФЗ;
                return result;
            }
        }
        
        /// <summary>
        /// Отклонен по ч.9 ст.31 44-ФЗ
        /// </summary>
        public static RejectTypeByLaw Отклонен_по_ч_9_ст_31_44_ФЗ
        {
            get
            {
                RejectTypeByLaw result = new RejectTypeByLaw();
                result.Name = "Отклонен по ч.9 ст.31 44-ФЗ";
                result.FederalLaw = FederalLaw.ЗаконОКонтрактнойСистеме_44_ФЗ;
                return result;
            }
        }

        /// <summary>
        /// Отклонен по чч.9 и 10 ст.31 44-ФЗ
        /// </summary>
        public static RejectTypeByLaw Отклонен_по_чч_9_и_10_ст_31_44_ФЗ
        {
            get
            {
                RejectTypeByLaw result = new RejectTypeByLaw();
                result.Name = "Отклонен по чч.9 и 10 ст.31 44-ФЗ";
                result.FederalLaw = FederalLaw.ЗаконОКонтрактнойСистеме_44_ФЗ;
                return result;
            }
        }

        /// <summary>
        /// Отстранен по ч.3 ст.66 44-ФЗ
        /// </summary>
        public static RejectTypeByLaw Отстранен_по_ч_3_ст_66_44_ФЗ
        {
            get
            {
                RejectTypeByLaw result = new RejectTypeByLaw();
                result.Name = "Отстранен по ч.3 ст.66 44-ФЗ";
                result.FederalLaw = FederalLaw.ЗаконОКонтрактнойСистеме_44_ФЗ;
                return result;
            }
        }

        /// <summary>
        /// Отстранен по ч.5 ст.66 44-ФЗ
        /// </summary>
        public static RejectTypeByLaw Отстранен_по_ч_5_ст_66_44_ФЗ
        {
            get
            {
                RejectTypeByLaw result = new RejectTypeByLaw();
                result.Name = "Отстранен по ч.5 ст.66 44-ФЗ";
                result.FederalLaw = FederalLaw.ЗаконОКонтрактнойСистеме_44_ФЗ;
                return result;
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
