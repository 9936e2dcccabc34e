/*
 * Names the known contract states as static properties over a lookup by numeric ID, and gives each
 * state an integer key and a name of up to 2000 characters. Each property calls Get with a fixed
 * ID and casts the result to ContractState, so the states exist as stored objects rather than enum
 * values.
 */
using System;
using ORM.Engine;
using Rts.Field.Attributes;

namespace Order.Common
{
     [Serializable]
     public partial class ContractState : BaseObject
     {
         /// <summary>
         /// Every getter runs Get again on each access, and nothing in this class caches the
         /// result. The cast throws InvalidCastException if Get returns an object of another type,
         /// while a null result passes through as null.
         /// </summary>
         public static ContractState Формируется { get { return (ContractState)Get(4); } }
         public static ContractState Формирование_документа { get { return (ContractState)Get(5); } }
         /// <summary>
         /// The IDs do not follow the property order: this group uses 57 through 62, placed between
         /// entries that use 5 and 10.
         /// </summary>
         public static ContractState Отправлено_участнику_на_подпись { get { return (ContractState)Get(57); } }
         public static ContractState Подписан_участником { get { return (ContractState)Get(58); } }
         public static ContractState Отклонен_участником { get { return (ContractState)Get(59); } }
         public static ContractState Подписан_заказчиком { get { return (ContractState)Get(60); } }
         public static ContractState Отклонен_заказчиком { get { return (ContractState)Get(61); } }
         public static ContractState Участник_уклонился_от_подписания { get { return (ContractState)Get(62); } }
         public static ContractState Контракт_заключен { get { return (ContractState)Get(10); } }
         public static ContractState Отказ_от_заключения_контракта { get { return (ContractState)Get(17); } }
         public static ContractState Участником_подписан_контракт_вне_срока { get { return (ContractState)Get(18); } }
         public static ContractState Участник_признан_уклонившимся_от_подписания { get { return (ContractState)Get(19); } }
         public static ContractState Отменен { get { return (ContractState)Get(20); } }
         public static ContractState Отправлен_оператору { get { return (ContractState)Get(21); } }
         /// <summary>
         /// This entry alone uses a four-digit ID, 1022, while its neighbours use 21 and 23.
         /// </summary>
         public static ContractState Расторгнут { get { return (ContractState)Get(1022); } }
         public static ContractState Условно_отправлен { get { return (ContractState)Get(23); } }
         public static ContractState На_согласовании { get { return (ContractState)Get(24); } }
         public static ContractState Согласован { get { return (ContractState)Get(25); } }
         public static ContractState На_согласовании_вне_срока { get { return (ContractState)Get(26); } }
         public static ContractState Согласован_вне_срока { get { return (ContractState)Get(27); } }
         public static ContractState Отказано_в_согласовании_Контролирующим_органом { get { return (ContractState)Get(28); } }
         public static ContractState Отказ_поставщика { get { return (ContractState)Get(29); } }

        /// <summary>
        /// Like the other model classes, this hides the inherited static and returns BaseObject's
        /// collection unchanged.
        /// </summary>
        public static new PathsCollection AllBaseAttributes { get { return BaseObject.AllBaseAttributes; } }

         [RtsModelKeyAttribute("ID")]
         [RtsNotNullModelAttribute("ID")]
         public int ID { get; set; }

        [RtsNotNullModelAttribute("Имя")]
        [RtsLength(2000)]
        [RtsModelAttribute("Имя")]
        public String Name { get; set; }
    }
}
