using ORM.Engine;
using System;

namespace Order.Common
{
    /// <summary>
    /// Common states looked up by their stored name.
    /// </summary>
    public partial class CommonState
    {
        /// <summary>
        /// Name of the state of a placed (published) record.
        /// </summary>
        public const string PLACED_STATE = "Размещено";

        public static CommonState New { get { return ByName("Новый"); } }
        public static CommonState Annulled { get { return ByName("Аннулирован"); } }
        public static CommonState CommissionSession { get { return ByName("Заседание комиссии"); } }
        public static CommonState Executed { get { return ByName("Исполнен"); } }

        public static CommonState Create() { return ByName("Создан"); }
        public static CommonState WaitingForConfirm() { return ByName("Ожидает подтверждения"); }
        public static CommonState Confirmed() { return ByName("Подтвержден"); }
        public static CommonState Rejected() { return ByName("Отклонен"); }
        public static CommonState Blocked() { return ByName("Заблокирован"); }

        /// <summary>
        /// The stored state with this name; null when there is none.
        /// </summary>
        public static CommonState ByName(string name)
        {
            return LoadObject<CommonState>("Name", name);
        }
    }
}
