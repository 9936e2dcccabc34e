using System;
using System.Runtime.CompilerServices;
using ORM.Engine;
namespace Order.Common
{
    /// <summary>
    /// Описывает связь между объектами класса <see cref="Order.Common.User"/> и <see cref="Order.Common.Role"/>
    /// </summary>
    [Serializable]
    public class UserRole : BaseObject
    {

        /// <summary>
        /// Устанавливает значения свойства ID возвращает значение свойства ID
        /// </summary>
        public  int ID { get; set; }
        /// <summary>
        /// Устанавливает значения свойства User возвращает значение свойства User
        /// </summary>
        [DBName("dbo", "UserRole", "PK_User")]
        public  User User { get; set; }
        /// <summary>
        /// Устанавливает значения свойства Role возвращает значение свойства Role
        /// </summary>
        [DBName("dbo", "UserRole", "PK_RoleUser")]
        public  Role Role { get; set; }

    }
}
