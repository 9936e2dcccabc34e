/*
 * Defines the procedure type reference entity. Fourteen static getters each fetch a pregenerated
 * ProcedureType by a fixed number, 1 through 14 in declaration order, with GetPregeneratedObject.
 * There is no caching here, so every read repeats the call. GetAllProcedureTypes is a separate
 * query through SearchByAttributes. Instances hold an ID and a Name via BaseObject's keyed Get and
 * Set, and AllBaseAttributes returns null.
 */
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
        /// Each static type getter reads its stored row (IDs chosen, see ReferenceRows.txt).
        /// </summary>
        public static ProcedureType Аукцион_заказчика
        {
            get
            {
                // Types are looked up by this number, not by Name, so renaming a getter or
                // changing the stored Name leaves the lookup unchanged, while changing the number
                // changes what the getter asks for.
                return GetPregeneratedObject<ProcedureType>(1);
            }
        }
        public static ProcedureType Аукцион_продавца
        {
            get
            {
                return GetPregeneratedObject<ProcedureType>(2);
            }
        }
        public static ProcedureType Объявление_о_продаже
        {
            get
            {
                return GetPregeneratedObject<ProcedureType>(3);
            }
        }
        public static ProcedureType Аукцион_по_продаже_имущества_должника
        {
            get
            {
                return GetPregeneratedObject<ProcedureType>(4);
            }
        }
        public static ProcedureType Публичные_предложения_по_продаже_имущества_должников
        {
            get
            {
                return GetPregeneratedObject<ProcedureType>(5);
            }
        }
        public static ProcedureType Аукцион_покупателя
        {
            get
            {
                return GetPregeneratedObject<ProcedureType>(6);
            }
        }
        public static ProcedureType Запрос_предложений
        {
            get
            {
                return GetPregeneratedObject<ProcedureType>(7);
            }
        }
        public static ProcedureType Запрос_цен
        {
            get
            {
                return GetPregeneratedObject<ProcedureType>(8);
            }
        }
        public static ProcedureType Простая_процедура_закупки
        {
            get
            {
                return GetPregeneratedObject<ProcedureType>(9);
            }
        }
        public static ProcedureType Закрытый_конкурс
        {
            get
            {
                return GetPregeneratedObject<ProcedureType>(10);
            }
        }
        public static ProcedureType Открытый_конкурс
        {
            get
            {
                return GetPregeneratedObject<ProcedureType>(11);
            }
        }
        public static ProcedureType Закрытые_конкурентные_переговоры
        {
            get
            {
                return GetPregeneratedObject<ProcedureType>(12);
            }
        }
        public static ProcedureType Открытые_конкурентные_переговоры
        {
            get
            {
                return GetPregeneratedObject<ProcedureType>(13);
            }
        }
        public static ProcedureType Закрытый_запрос_предложений
        {
            get
            {
                // Uses 14, the highest number here; numbers 1 to 14 each appear once, with no
                // gaps.
                return GetPregeneratedObject<ProcedureType>(14);
            }
        }
        /// <summary>
        /// The stored procedure types.
        /// </summary>
        public static IEnumerable<ProcedureType> GetAllProcedureTypes()
        {
            // Calls SearchByAttributes with no arguments and never goes through the fourteen
            // getters above, so adding or removing a getter leaves this result unaffected; its
            // contents come only from what SearchByAttributes finds.
            return SearchByAttributes<ProcedureType>();
        }
        public static ORM.Engine.PathsCollection AllBaseAttributes
        {
            get
            {
                // Returns null rather than a collection, the same as in ProcedureState and
                // ProcedureProduction.
                return null;
            }
        }
        public int ID
        {
            get
            {
                return Get<int>("ID");
            }

            set
            {
                // Writes under the same key the getter reads; nothing here ties it to the number a
                // static getter passes in.
                Set("ID", value);
            }
        }
        public string Name
        {
            get
            {
                return Get<string>("Name");
            }

            set
            {
                Set("Name", value);
            }
        }
    }
}
