/*
 * Describes protocol types, each with an ID and a Name, and gives static properties for three
 * specific types. Each of those properties calls ORM.getAll for every ProtocolType and uses Find
 * to pick the first one whose Name equals a fixed Russian string.
 */
namespace Order.Common
{
    using System;
    using ORM.Engine;
    using ORM = global::ORM.Engine.ObjectLists;

    /// <summary>
    /// Типы протоколов
    /// </summary>
    [Serializable]
    public class ProtocolType
        : BaseObject
    {
        private static readonly PathsCollection allBaseAttributes = new PathsCollection();

        /// <summary>
        /// Протокол рассмотрения заявок
        /// </summary>
        public static ProtocolType Протокол_рассмотрения_заявок
        {
            get
            {
                // getAll is called again on every access, because this property keeps no cached
                // result. The match is exact, so a stored name with different case or spacing will
                // not be found.
                return ORM.getAll<ProtocolType>().Find(i => i.Name == "Протокол рассмотрения заявок");
            }
        }

        /// <summary>
        /// Протокол подведения итогов
        /// </summary>
        public static ProtocolType Протокол_подведения_итогов
        {
            get
            {
                return ORM.getAll<ProtocolType>().Find(i => i.Name == "Протокол подведения итогов");
            }
        }

        /// <summary>
        /// Протокол рассмотрения единственной заявки
        /// </summary>
        public static ProtocolType Протокол_рассмотрения_единственной_заявки
        {
            get
            {
                return ORM.getAll<ProtocolType>().Find(i => i.Name == "Протокол рассмотрения единственной заявки");
            }
        }

        /// <summary>
        /// Все базовые атрибуты
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get { return allBaseAttributes; }
        }

        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID
        {
            get;
            set;
        }

        /// <summary>
        /// Наименование
        /// </summary>
        public string Name
        {
            // The static lookup properties compare against this value.
            get;
            set;
        }
    }
}
