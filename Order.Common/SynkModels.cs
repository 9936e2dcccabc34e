/*
 * Two lookup types map named static properties to fixed integer keys. SynkState has 11 properties
 * keyed 1 through 11, and SynkMessageType has 31 properties keyed 1 through 31. Each getter passes
 * its key to LoadObject, inherited from BaseObject, and returns the result, so callers can write
 * SynkState.Импортирован instead of a bare number. Each type also exposes AllBaseAttributes, a
 * path list of its ID and Name properties, and both types are marked Serializable.
 */
using ORM.Engine;
using System;

namespace Order.Common
{
    [Serializable]
    public partial class SynkState : BaseObject
    {
        #region Load static
        /// <summary>
        /// Ожидает импорта
        /// </summary>
        public static SynkState Ожидает_импорта
        {
            // The getter calls LoadObject on every access and stores nothing in a field here, so
            // any caching is up to LoadObject. The literal key is the only tie between this name
            // and the object returned, so changing a number changes what every caller of the
            // property receives.
            get { return LoadObject(1); }
        }

        /// <summary>
        /// Ожидает отправки подтверждения импорта
        /// </summary>
        public static SynkState Ожидает_отправки_подтверждения_импорта
        {
            get { return LoadObject(2); }
        }

        /// <summary>
        /// Импортирован
        /// </summary>
        public static SynkState Импортирован
        {
            get { return LoadObject(3); }
        }

        /// <summary>
        /// Ожидает отправки ошибки импорта
        /// </summary>
        public static SynkState Ожидает_отправки_ошибки_импорта
        {
            get { return LoadObject(4); }
        }

        /// <summary>
        /// Ошибка импорта
        /// </summary>
        public static SynkState Ошибка_импорта
        {
            get { return LoadObject(5); }
        }

        /// <summary>
        /// Ожидает экспорта
        /// </summary>
        public static SynkState Ожидает_экспорта
        {
            get { return LoadObject(6); }
        }

        /// <summary>
        /// Ожидает подтверждения экспорта
        /// </summary>
        public static SynkState Ожидает_подтверждения_экспорта
        {
            get { return LoadObject(7); }
        }

        /// <summary>
        /// Экспортирован
        /// </summary>
        public static SynkState Экспортирован
        {
            get { return LoadObject(8); }
        }

        /// <summary>
        /// Ошибка экспорта
        /// </summary>
        public static SynkState Ошибка_экспорта
        {
            get { return LoadObject(9); }
        }

        /// <summary>
        /// Ожидает импорта повторно
        /// </summary>
        public static SynkState Ожидает_повторного_импорта
        {
            // Keys run without gaps from 1 to 11. A new state needs an unused number, because
            // reusing an existing key would make two names request the same key from LoadObject.
            get { return LoadObject(10); }
        }

        /// <summary>
        /// Обрабатывается другой площадкой
        /// </summary>
        public static SynkState Обрабатывается_другой_площадкой
        {
            get { return LoadObject(11); }
        }

        /// <summary>
        /// A fresh PathsCollection is built on each read and holds two paths, ID and then Name.
        /// Changing one returned collection does not affect later reads, since each read starts
        /// from a new one.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            // The lambdas select ID and Name from a new SynkState, which tells Paths.Property
            // which property to refer to. No other property of the type is included.
            get { return new PathsCollection().Add(Paths.Property(() => new SynkState().ID), Paths.Property(() => new SynkState().Name)); }
        }
        public int ID { get; set; }

        public string Name { get; set; }

        #endregion
    }


    [Serializable]
    public partial class SynkMessageType : BaseObject
    {
        #region Load static

        /// <summary>
        /// Each message type follows the same pattern as SynkState, forwarding a fixed key to
        /// LoadObject. These properties carry no summary comments, so the property name is the only
        /// description of each key.
        /// </summary>
        public static SynkMessageType Извещение_о_проведении_ЭА
        {
            get { return LoadObject(1); }
        }

        public static SynkMessageType Извещение_о_внесении_изменений_в_ЭА
        {
            get { return LoadObject(2); }
        }

        public static SynkMessageType Разъяснения_положений_аукционной_документации
        {
            get { return LoadObject(3); }
        }

        public static SynkMessageType Извещение_об_отказе_от_проведения_ЭА
        {
            get { return LoadObject(4); }
        }

        public static SynkMessageType Назначение_времени_проведения_ЭА
        {
            get { return LoadObject(5); }
        }

        public static SynkMessageType Протокол_рассмотрения_первых_частей_заявок
        {
            get { return LoadObject(6); }
        }

        public static SynkMessageType Протокол_проведения_ЭА
        {
            get { return LoadObject(7); }
        }

        public static SynkMessageType Протокол_подведения_итогов
        {
            get { return LoadObject(8); }
        }

        public static SynkMessageType Протокол_отказа_от_заключения_контракта
        {
            get { return LoadObject(9); }
        }

        public static SynkMessageType Отмена_публикации_протоколов
        {
            get { return LoadObject(10); }
        }

        public static SynkMessageType Информация_о_заключении_контрактов
        {
            get { return LoadObject(11); }
        }

        public static SynkMessageType Справочники
        {
            get { return LoadObject(12); }
        }

        public static SynkMessageType Запрос_на_разъяснение_аукционной_документации
        {
            get { return LoadObject(13); }
        }

        public static SynkMessageType Информация_по_жалобе
        {
            get { return LoadObject(14); }
        }

        public static SynkMessageType Решение_и_предписание_по_результатам_рассмотрения_жалобы
        {
            get { return LoadObject(15); }
        }

        public static SynkMessageType Информация_об_отзыве_жалобы
        {
            get { return LoadObject(16); }
        }

        public static SynkMessageType Результат_контроля
        {
            get { return LoadObject(17); }
        }

        public static SynkMessageType Информация_о_приостановке_или_возобновлении_процедуры_размещения_заказа
        {
            get { return LoadObject(18); }
        }

        public static SynkMessageType Информация_по_внеплановой_проверке
        {
            get { return LoadObject(19); }
        }

        public static SynkMessageType Информация_об_отмене_проведения_проверки
        {
            get { return LoadObject(20); }
        }

        public static SynkMessageType Информация_об_отмене_результата_контроля
        {
            get { return LoadObject(21); }
        }

        public static SynkMessageType Информация_о_недобросовестном_поставщике
        {
            get { return LoadObject(22); }
        }

        public static SynkMessageType Результат_размещения_заказа
        {
            get { return LoadObject(23); }
        }

        public static SynkMessageType Протокол_рассмотрения_единственной_заявки_на_участие_в_электронном_аукционе
        {
            get { return LoadObject(24); }
        }

        public static SynkMessageType Протокол_рассмотрения_заявки_единственного_участника_электронного_аукциона
        {
            get { return LoadObject(25); }
        }

        public static SynkMessageType Протокол_о_признании_электронного_аукциона_несостоявшимся
        {
            get { return LoadObject(26); }
        }

        public static SynkMessageType Уведомление_об_изменении_даты_и_времени_проведения_электронного_аукциона
        {
            get { return LoadObject(27); }
        }

        public static SynkMessageType Уведомление_об_изменении_организации_осуществляющей_закупку
        {
            get { return LoadObject(28); }
        }

        public static SynkMessageType Отмена_извещения_об_отмене_определения_поставщика
        {
            get { return LoadObject(29); }
        }

        public static SynkMessageType Информация_о_результатах_проведения_обязательного_общественного_обсуждения_закупок
        {
            get { return LoadObject(30); }
        }

        /// <summary>
        /// Key 31 is the last one assigned here, so a new message type would continue at 32 to keep
        /// the keys distinct.
        /// </summary>
        public static SynkMessageType Протокол_признания_участника_уклонившимся_от_заключения_контракта
        {
            get { return LoadObject(31); }
        }

        /// <summary>
        /// This is built the same way as SynkState.AllBaseAttributes: a new collection on each
        /// read, listing this type's ID and then Name.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get { return new PathsCollection().Add(Paths.Property(() => new SynkMessageType().ID), Paths.Property(() => new SynkMessageType().Name)); }
        }

        /// <summary>
        /// ID and Name are auto-properties with no validation, and nothing in this type ties ID to
        /// the key that the static properties pass to LoadObject.
        /// </summary>
        public int ID { get; set; }

        public string Name { get; set; }
        #endregion
    }
}
