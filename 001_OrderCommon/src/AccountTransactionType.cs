using System;

using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Names the kinds of money movement on a participant account, such as deposits, withdrawals,
    /// holds and their release, transfers and credit limits. Each kind is reached through a static
    /// property. The Serializable attribute lets instances go through .NET binary serialization.
    /// </summary>
    [Serializable]
    public partial class AccountTransactionType : BaseObject
    {
        public static AccountTransactionType _
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionType Зачисление_участником_суммы_на_виртуальный_счет
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionType Снятие_участником_суммы_с_виртуального_счета
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionType Блокирование_средств_на_виртуальном_счете
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionType Снятие_блокировки_средств_на_виртуальном_счете
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionType Перевод_средств_на_счет_заказчика
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionType Перевод_средств_на_счет_оплаты_услуг
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionType Снятие_участником_суммы_с_физического_счета
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionType Изменение_суммы_оплаты_услуг
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// A hold whose name fixes its span at 30 days, as opposed to the open-ended hold above.
        /// </summary>
        public static AccountTransactionType Блокирование_суммы_на_30_дней
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionType Денежные_средства_отозваны_со_счета_оператора_Расчетной_организацией
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionType Перевод_на_другой_виртуальный_счет
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// A transfer between accounts that also places a hold, so it is not the same as a plain
        /// transfer followed by a separate hold.
        /// </summary>
        public static AccountTransactionType Перевод_средств_между_счетами_c_блокировкой
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The counterpart of the credit withdrawal below, returning credit funds while releasing
        /// the hold on them.
        /// </summary>
        public static AccountTransactionType Возврат_кредитных_средств_ко_c_разблокировкой
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionType Снятие_кредитных_средств_с_виртуального_счета_ко
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionType Установка_кредитного_лимита
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Cancels an earlier hold, which is different from releasing one.
        /// </summary>
        public static AccountTransactionType Отмена_предыдущей_блокировки_средств_на_виртуальном_счете
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionType Сумма_заблокирована_на_оплату
        {
            get
            {
                return null;
            }
        }

        public static AccountTransactionType Переблокировка_средств_для_отправки_заказчику
        {
            get
            {
                return null;
            }
        }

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

        public int ID
        {
            get
            {
                return 28;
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
