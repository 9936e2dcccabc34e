/*
 * Defines the access-right entity as an ORM object with an integer ID, a name and a child list of
 * UserRole links back to users. Well-known roles are exposed as static properties, each mapping a
 * fixed ID from 1 to 35 to the stored row that GetPregeneratedObject<Role> returns. The Users list
 * is keyed by the UserRole property named Role, which is how the users holding a role are reached
 * from the role side.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Права доступа
    /// </summary>
    [Serializable]
    public class Role : BaseObject
    {
        /// <summary>
        /// Each role is exposed as a static property that reads its stored row (IDs chosen, see
        /// ReferenceRows.txt).
        /// </summary>
        public static Role Администратор { get { return GetPregeneratedObject<Role>(1); } }
        /// <summary>
        /// None of these properties has a backing field; every read goes through
        /// GetPregeneratedObject with its literal ID. Renumbering a property therefore changes
        /// which stored row it yields: for example, Управление_торгами reads the row with ID 3, and
        /// giving it 4 would make it return the same row as Удаление_аукционов.
        /// </summary>
        public static Role Управление_ИКД_и_госзаказчиками { get { return GetPregeneratedObject<Role>(2); } }
        public static Role Управление_торгами { get { return GetPregeneratedObject<Role>(3); } }
        public static Role Удаление_аукционов { get { return GetPregeneratedObject<Role>(4); } }
        public static Role Управление_счетами { get { return GetPregeneratedObject<Role>(5); } }
        public static Role Получение_писем { get { return GetPregeneratedObject<Role>(6); } }
        public static Role Извещения { get { return GetPregeneratedObject<Role>(7); } }
        /// <summary>
        /// Uses ID 8, separate from Управление_счетами at ID 5, so the two are distinct role rows
        /// and are not interchangeable despite the shared name prefix.
        /// </summary>
        public static Role Управление_счетами_простой_бухгалтер { get { return GetPregeneratedObject<Role>(8); } }
        public static Role Полный_просмотр_системы { get { return GetPregeneratedObject<Role>(9); } }
        public static Role Обработка_запросов_на_авторизацию_участников_и_заказчиков { get { return GetPregeneratedObject<Role>(10); } }
        public static Role Контракты { get { return GetPregeneratedObject<Role>(11); } }
        public static Role Запросы_на_участие { get { return GetPregeneratedObject<Role>(12); } }
        public static Role Контролирующий_орган { get { return GetPregeneratedObject<Role>(13); } }
        public static Role Получение_сообщений_об_ошибках { get { return GetPregeneratedObject<Role>(14); } }
        public static Role Дублирование_сообщений_по_почте { get { return GetPregeneratedObject<Role>(15); } }
        public static Role Право_переключения_в_режим_суперпользователя { get { return GetPregeneratedObject<Role>(16); } }
        public static Role Право_просмотра_истории_входа { get { return GetPregeneratedObject<Role>(17); } }
        public static Role Право_просмотра_отчетов { get { return GetPregeneratedObject<Role>(18); } }
        public static Role Мониторинг_информационного_взаимодействия { get { return GetPregeneratedObject<Role>(19); } }
        public static Role Добавление_пользователей_заказчика { get { return GetPregeneratedObject<Role>(20); } }
        public static Role Зачисление_и_снятие_средств { get { return GetPregeneratedObject<Role>(21); } }
        public static Role Управление_тарифами { get { return GetPregeneratedObject<Role>(22); } }
        public static Role Бухгалтер_Оплата_услуг { get { return GetPregeneratedObject<Role>(23); } }
        public static Role Управление_кредитными_лимитами { get { return GetPregeneratedObject<Role>(24); } }
        /// <summary>
        /// IDs must stay unique across all these properties; two properties with the same number
        /// would return the same stored role.
        /// </summary>
        public static Role Выступать_от_имени_ФАС { get { return GetPregeneratedObject<Role>(25); } }
        public static Role Рассмотрение_расторжений_контрактов { get { return GetPregeneratedObject<Role>(26); } }
        public static Role Получение_уведомлений_о_торгах { get { return GetPregeneratedObject<Role>(27); } }
        public static Role Пересчет_цен_контрактов_с_учетом_преференций { get { return GetPregeneratedObject<Role>(28); } }
        public static Role Просмотр_событий_Независимого_регистратора { get { return GetPregeneratedObject<Role>(29); } }
        public static Role Редактирование_разрешений_на_переводы_средств_между_площадками { get { return GetPregeneratedObject<Role>(30); } }
        public static Role Импортирование_пакетов_с_ООС { get { return GetPregeneratedObject<Role>(31); } }
        public static Role Перерасчет_событий_аукциона { get { return GetPregeneratedObject<Role>(32); } }
        /// <summary>
        /// Администратор клиента
        /// </summary>
        public static Role Доступ_к_АРМ_Администратора { get { return GetPregeneratedObject<Role>(33); } }
        /// <summary>
        /// Управление кредитами
        /// </summary>
        public static Role Управление_кредитами { get { return GetPregeneratedObject<Role>(34); } }
        /// <summary>
        /// Highest ID in use is 35, and the sequence from 1 has no gaps. A new role property takes
        /// an unused number, and a stored row with that ID must exist for GetPregeneratedObject to
        /// return it.
        /// </summary>
        public static Role Просмотр_запросов_на_разъяснение { get { return GetPregeneratedObject<Role>(35); } }
        public static PathsCollection AllBaseAttributes { get; }

        /// <summary>
        /// Устанавливает значения свойства ID возвращает значение свойства ID
        /// </summary>
        public  int ID { get; set; }
        /// <summary>
        /// Устанавливает значения свойства Name возвращает значение свойства Name
        /// </summary>
        public  string Name { get; set; }

        /// <summary>
        /// Getter-only, so the Users reference is fixed once the object is constructed; callers
        /// work with its contents rather than assigning a new list. It holds the links
        /// (<see cref="UserRole"/>) of the users that have the role.
        /// </summary>
        public ChildList Users { get; } = new ChildList(typeof(UserRole), "Role", null);
    }
}
