/*
 * Defines the procedure stage reference entity. Eleven static getters each fetch a pregenerated
 * ProcedureState by a fixed number, 1 through 11 in declaration order, via GetPregeneratedObject.
 * Nothing is cached in this class, so each read makes the call again. Instances carry an ID and a
 * Name, stored through BaseObject's Get and Set under keys matching the property names.
 */
namespace Order.Common
{
    using System;
    using System.Xml.Serialization;
    using ORM.Engine;

    /// <summary>
    /// Stage of a procedure. The named static instances below cover every stage from Не_известно to
    /// Завершена_без_заключения_контрактов.
    /// </summary>
    [Serializable]
    public partial class ProcedureState : BaseObject
    {
        /// <summary>
        /// Every static stage getter reads its stored row (IDs chosen, see ReferenceRows.txt), so
        /// the same stage is the same object.
        /// </summary>
        public static ProcedureState Не_известно
        {
            get
            {
                // The argument is the only thing that tells one stage getter from another; giving
                // a new stage a number already used here, such as 10, would make it perform the
                // same lookup as Отменен.
                return GetPregeneratedObject<ProcedureState>(1);
            }
        }
        public static ProcedureState Прием_заявок
        {
            get
            {
                return GetPregeneratedObject<ProcedureState>(2);
            }
        }
        public static ProcedureState Рассмотрение_заявок
        {
            get
            {
                return GetPregeneratedObject<ProcedureState>(3);
            }
        }
        public static ProcedureState Идут_торги
        {
            get
            {
                return GetPregeneratedObject<ProcedureState>(4);
            }
        }
        public static ProcedureState Приостановлен
        {
            get
            {
                return GetPregeneratedObject<ProcedureState>(5);
            }
        }
        public static ProcedureState Подведение_итогов
        {
            get
            {
                return GetPregeneratedObject<ProcedureState>(6);
            }
        }
        public static ProcedureState Заключение_контракта
        {
            get
            {
                return GetPregeneratedObject<ProcedureState>(7);
            }
        }
        public static ProcedureState Контракт_заключен
        {
            get
            {
                return GetPregeneratedObject<ProcedureState>(8);
            }
        }
        public static ProcedureState Не_состоялся
        {
            get
            {
                return GetPregeneratedObject<ProcedureState>(9);
            }
        }
        public static ProcedureState Отменен
        {
            get
            {
                return GetPregeneratedObject<ProcedureState>(10);
            }
        }
        public static ProcedureState Завершена_без_заключения_контрактов
        {
            get
            {
                // Uses 11, the highest number here; the sequence has no gaps from 1 to 11.
                return GetPregeneratedObject<ProcedureState>(11);
            }
        }
        /// <summary>
        /// Returns null. Code that enumerates these attributes must check for null first.
        /// </summary>
        public static ORM.Engine.PathsCollection AllBaseAttributes
        {
            get
            {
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
                // Stores the ID under the same key the getter reads, so a value set here is what
                // the getter returns; nothing in this class checks it against the number passed to
                // GetPregeneratedObject.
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
                // Name is a free string; the stage getters above look rows up by number, never by
                // this value.
                Set("Name", value);
            }
        }
    }
}
