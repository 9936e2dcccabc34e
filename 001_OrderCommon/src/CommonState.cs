using ORM.Engine;
using System;

namespace Order.Common
{
    /// <summary>
    /// Hides the base class's static state members with CommonState-typed ones. As written, each
    /// accessor returns null, so callers comparing against them get null.
    /// </summary>
    [Serializable]
    public partial class CommonState : BaseObject
    {
        public static new CommonState Формирование { get { return null; } }
        public static new CommonState На_рассмотрении { get { return null; } }
        public static new CommonState Утвержден { get { return null; } }
        public static new CommonState Отклонен { get { return null; } }
        public static new CommonState Отменен { get { return null; } }

        public static new CommonState Ожидает_обработки { get { return null; } }
        public static new CommonState Опубликовать_на_следующий_день { get { return null; } }
        public static new CommonState Ожидает_публикации { get { return null; } }
        /// <summary>
        /// Hides BaseObject's static AllBaseAttributes for this type. It also returns null here.
        /// </summary>
        public new static PathsCollection AllBaseAttributes { get { return null; } }
        public int ID { get; set; }

        public string Name { get; set; }


    }
}
