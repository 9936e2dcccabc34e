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
        /// Each role is exposed as a static getter-only property, so it can be assigned only in a
        /// static initializer or static constructor, never by callers.
        /// </summary>
        public static Role Администратор { get; }
        public static Role Управление_ИКД_и_госзаказчиками { get; }
        public static Role Управление_торгами { get; }
        public static Role Удаление_аукционов { get; }
        public static Role Управление_счетами { get; }
        public static Role Получение_писем { get; }
        public static Role Извещения { get; }
        public static Role Управление_счетами_простой_бухгалтер { get; }
        public static Role Полный_просмотр_системы { get; }
        public static Role Обработка_запросов_на_авторизацию_участников_и_заказчиков { get; }
        public static Role Контракты { get; }
        public static Role Запросы_на_участие { get; }
        public static Role Контролирующий_орган { get; }
        public static Role Получение_сообщений_об_ошибках { get; }
        public static Role Дублирование_сообщений_по_почте { get; }
        public static Role Право_переключения_в_режим_суперпользователя { get; }
        public static Role Право_просмотра_истории_входа { get; }
        public static Role Право_просмотра_отчетов { get; }
        public static Role Мониторинг_информационного_взаимодействия { get; }
        public static Role Добавление_пользователей_заказчика { get; }
        public static Role Зачисление_и_снятие_средств { get; }
        public static Role Управление_тарифами { get; }
        public static Role Бухгалтер_Оплата_услуг { get; }
        public static Role Управление_кредитными_лимитами { get; }
        public static Role Выступать_от_имени_ФАС { get; }
        public static Role Рассмотрение_расторжений_контрактов { get; }
        public static Role Получение_уведомлений_о_торгах { get; }
        public static Role Пересчет_цен_контрактов_с_учетом_преференций { get; }
        public static Role Просмотр_событий_Независимого_регистратора { get; }
        public static Role Редактирование_разрешений_на_переводы_средств_между_площадками { get; }
        public static Role Импортирование_пакетов_с_ООС { get; }
        public static Role Перерасчет_событий_аукциона { get; }
        /// <summary>
        /// Администратор клиента
        /// </summary>
        public static Role Доступ_к_АРМ_Администратора { get; }
        /// <summary>
        /// Управление кредитами
        /// </summary>
        public static Role Управление_кредитами { get; }
        public static Role Просмотр_запросов_на_разъяснение { get; }
        /// <summary>
        /// A static getter-only collection shared by every Role instance; its reference cannot be
        /// replaced after type initialization.
        /// </summary>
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
