/*
 * Customer type entity with an ID and a name, a settable static list for cached rows, and named
 * instances that are created once when the type is first used.
 */
using System;
using System.Collections.Generic;
using ORM.Engine;

namespace Order.Common
{
    [Serializable]
    public partial class CustomerType : BaseObject
    {
        /// <summary>
        ///  Кэшированные данные сущности
        /// </summary>
        public static List<CustomerType> StaticData { get; set; }

        ///<summary>
        /// Идентификатор
        /// </summary>
        public Int32 ID { get; set; }

        /// <summary>
        /// Наименование
        /// </summary>
        public String Name { get; set; }

        static CustomerType()
        {
            _customerTypes = null;
            // Each named instance is built by Initializer.InitEntity from the number passed to it.
            Муниципальная = (CustomerType)Initializer.InitEntity(2);
            Государственная = (CustomerType)Initializer.InitEntity(1);
            Организация_имеющая_долю_участия_государства = (CustomerType)Initializer.InitEntity(4);
            Государственный_внебюджетный_фонд = (CustomerType)Initializer.InitEntity(3);
            Субъект_естественных_монополий = (CustomerType)Initializer.InitEntity(5);
        }

        /// <summary>
        /// Returns the ID; casting a null value throws a NullReferenceException.
        /// </summary>
        public static explicit operator Int32(CustomerType value)
        {
            return value.ID;
        }

        public override string ToString()
        {
            // For ID 3 and Name Test, this gives "3 - Test".
            return this.ID.ToString() + " - " + this.Name;
        }
    }
}
