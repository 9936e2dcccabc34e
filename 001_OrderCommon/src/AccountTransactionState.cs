using System;

using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Names the states a money movement on a participant account can be in. Each state is reached
    /// through a static property, and callers compare against these rather than build their own
    /// instances. The Serializable attribute lets instances go through .NET binary serialization
    /// along with the objects that refer to them.
    /// </summary>
    [Serializable]
    public partial class AccountTransactionState : BaseObject
    {
        /// <summary>
        /// Attribute paths the ORM.Engine layer treats as the base set for this type.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionState Ожидает_исполнения
        {
            get
            {
                return null;
            }
        }
        
        public static AccountTransactionState Исполнен
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionState Отменен
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionState Отменен_бухгалтером
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionState Рекомендация_на_исполнение
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionState Исполнен_бухгалтером
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionState На_исполнении_банк_клиентом
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionState Ошибка_при_исполнении_банк_клиентом
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionState Исполнен_банк_клиентом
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
                return 16;
            }

            set
            {
            }
        }

        public String Name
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
