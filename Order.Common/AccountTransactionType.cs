/*
 * Exposes the catalogue of account transaction types the same way AccountTransactionState exposes
 * states. Nineteen static properties each return a pregenerated AccountTransactionType from
 * BaseObject by a literal integer key from 1 to 19. ID and Name read and write through the base
 * class's string-keyed Get and Set. The keys are the only link between a property name and the
 * object returned, so they must stay unique and unchanged.
 */
using System;

using ORM.Engine;

namespace Order.Common
{
    [Serializable]
    public partial class AccountTransactionType : BaseObject
    {
        /// <summary>
        /// The property named _ takes key 1, and the named types below start at key 2.
        /// </summary>
        public static AccountTransactionType _
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionType>(1);
            }
        }

        public static AccountTransactionType Зачисление_участником_суммы_на_виртуальный_счет
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionType>(2);
            }
        }

        public static AccountTransactionType Снятие_участником_суммы_с_виртуального_счета
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionType>(3);
            }
        }

        public static AccountTransactionType Блокирование_средств_на_виртуальном_счете
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionType>(4);
            }
        }

        public static AccountTransactionType Снятие_блокировки_средств_на_виртуальном_счете
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionType>(5);
            }
        }

        public static AccountTransactionType Перевод_средств_на_счет_заказчика
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionType>(6);
            }
        }

        public static AccountTransactionType Перевод_средств_на_счет_оплаты_услуг
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionType>(7);
            }
        }

        public static AccountTransactionType Снятие_участником_суммы_с_физического_счета
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionType>(8);
            }
        }

        public static AccountTransactionType Изменение_суммы_оплаты_услуг
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionType>(9);
            }
        }

        /// <summary>
        /// This getter uses key 10. The 30 in the property name is part of the identifier only and
        /// has no link to the key passed to GetPregeneratedObject.
        /// </summary>
        public static AccountTransactionType Блокирование_суммы_на_30_дней
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionType>(10);
            }
        }

        public static AccountTransactionType Денежные_средства_отозваны_со_счета_оператора_Расчетной_организацией
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionType>(11);
            }
        }

        public static AccountTransactionType Перевод_на_другой_виртуальный_счет
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionType>(12);
            }
        }

        public static AccountTransactionType Перевод_средств_между_счетами_c_блокировкой
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionType>(13);
            }
        }

        public static AccountTransactionType Возврат_кредитных_средств_ко_c_разблокировкой
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionType>(14);
            }
        }

        public static AccountTransactionType Снятие_кредитных_средств_с_виртуального_счета_ко
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionType>(15);
            }
        }

        /// <summary>
        /// Key 16 is all this getter supplies. The class itself holds only ID and Name, so any
        /// further data for this type is not stored here.
        /// </summary>
        public static AccountTransactionType Установка_кредитного_лимита
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionType>(16);
            }
        }

        public static AccountTransactionType Отмена_предыдущей_блокировки_средств_на_виртуальном_счете
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionType>(17);
            }
        }

        public static AccountTransactionType Сумма_заблокирована_на_оплату
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionType>(18);
            }
        }

        /// <summary>
        /// Key 19 is the highest in use, so a new type would take 20. Inserting one earlier and
        /// shifting later keys would remap every property after it to a different object.
        /// </summary>
        public static AccountTransactionType Переблокировка_средств_для_отправки_заказчику
        {
            get
            {
                return GetPregeneratedObject<AccountTransactionType>(19);
            }
        }

        /// <summary>
        /// As in AccountTransactionState, this getter returns null, so callers reading
        /// AllBaseAttributes for either type must allow for null.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The string literals passed to Get and Set, not the property names, are what the base
        /// class looks up. Get&lt;int&gt; fixes the type read back as int.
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

        public String Name
        {
            get
            {
                return Get<String>("Name");
            }
            // The setter passes the value straight to Set with no check here, so null or empty
            // names reach the base class unchanged.
            set
            {
                Set("Name", value);
            }
        }
    }
}
