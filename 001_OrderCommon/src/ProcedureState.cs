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
        /// Every static stage getter here returns null. Comparing two of them with == is therefore
        /// always true and cannot tell stages apart.
        /// </summary>
        public static ProcedureState Не_известно
        {
            get
            {
                return null;
            }
        }
        public static ProcedureState Прием_заявок
        {
            get
            {
                return null;
            }
        }
        public static ProcedureState Рассмотрение_заявок
        {
            get
            {
                return null;
            }
        }
        public static ProcedureState Идут_торги
        {
            get
            {
                return null;
            }
        }
        public static ProcedureState Приостановлен
        {
            get
            {
                return null;
            }
        }
        public static ProcedureState Подведение_итогов
        {
            get
            {
                return null;
            }
        }
        public static ProcedureState Заключение_контракта
        {
            get
            {
                return null;
            }
        }
        public static ProcedureState Контракт_заключен
        {
            get
            {
                return null;
            }
        }
        public static ProcedureState Не_состоялся
        {
            get
            {
                return null;
            }
        }
        public static ProcedureState Отменен
        {
            get
            {
                return null;
            }
        }
        public static ProcedureState Завершена_без_заключения_контрактов
        {
            get
            {
                return null;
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
        /// <summary>
        /// The getter always returns 0 and the setter ignores its value, so every instance reports
        /// the same ID.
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
