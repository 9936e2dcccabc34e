/*
 * Gives CommonState a set of named states as static properties that call ByName on every access,
 * so each read does a fresh lookup by name instead of returning a field held by the class.
 */
using ORM.Engine;
using System;

namespace Order.Common
{
    /// <summary>
    /// Hides the base class's static state members with CommonState-typed ones; each reads the
    /// stored state of its name.
    /// </summary>
    [Serializable]
    public partial class CommonState : BaseObject
    {
        public static new CommonState Формирование { get { return ByName("Формирование"); } }
        /// <summary>
        /// Underscores in the property names stand for spaces in the names passed to ByName.
        /// </summary>
        public static new CommonState На_рассмотрении { get { return ByName("На рассмотрении"); } }
        public static new CommonState Утвержден { get { return ByName("Утвержден"); } }
        public static new CommonState Отклонен { get { return ByName("Отклонен"); } }
        public static new CommonState Отменен { get { return ByName("Отменен"); } }

        public static new CommonState Ожидает_обработки { get { return ByName("Ожидает обработки"); } }
        public static new CommonState Опубликовать_на_следующий_день { get { return ByName("Опубликовать на следующий день"); } }
        public static new CommonState Ожидает_публикации { get { return ByName("Ожидает публикации"); } }
        /// <summary>
        /// Hides the base member and returns null, so code reading it through CommonState gets no
        /// path collection.
        /// </summary>
        public new static PathsCollection AllBaseAttributes { get { return null; } }
        public int ID { get; set; }

        public string Name { get; set; }


    }
}
