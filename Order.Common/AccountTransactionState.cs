/*
 * Exposes a fixed set of account transaction states as ORM-backed objects. Nine static properties
 * each fetch a pregenerated AccountTransactionState from the BaseObject base by a literal integer
 * key from 1 to 9. The ID and Name properties read and write values through the base class's
 * string-keyed attribute store. Code can thus name a state by property rather than by its number.
 */
using System;

using ORM.Engine;

namespace Order.Common
{
    [Serializable]
    public partial class AccountTransactionState : BaseObject
    {
        /// <summary>
        /// The getter returns null rather than a collection, so any caller that reads it must
        /// handle null before iterating.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Each state getter passes a hard-coded key to GetPregeneratedObject, and the keys run 1
        /// to 9 without gaps. Editing a number makes the property return a different state without
        /// any error.
        /// </summary>
        public static AccountTransactionState Ожидает_исполнения
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionState>(1);
            }
        }
        
        public static AccountTransactionState Исполнен
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionState>(2);
            }
        }

        public static AccountTransactionState Отменен
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionState>(3);
            }
        }

        public static AccountTransactionState Отменен_бухгалтером
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionState>(4);
            }
        }

        public static AccountTransactionState Рекомендация_на_исполнение
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionState>(5);
            }
        }

        public static AccountTransactionState Исполнен_бухгалтером
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionState>(6);
            }
        }

        public static AccountTransactionState На_исполнении_банк_клиентом
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionState>(7);
            }
        }

        public static AccountTransactionState Ошибка_при_исполнении_банк_клиентом
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionState>(8);
            }
        }

        public static AccountTransactionState Исполнен_банк_клиентом
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionState>(9);
            }
        }

        /// <summary>
        /// The literal "ID" is the attribute key the base class resolves. Renaming the property
        /// leaves storage untouched, but changing the string breaks the link to stored data.
        /// </summary>
        public int ID
        {
            get
            {
                return Get<int>("ID");
            }

            set
            {
                Set("ID", value);
            }
        }

        /// <summary>
        /// Name follows the same pattern under the key "Name", and Get&lt;String&gt; fixes the type
        /// read back.
        /// </summary>
        public String Name
        {
            get
            {
                return Get<String>("Name");
            }
            set
            {
                Set("Name", value);
            }
        }
    }
}
