using ORM.Engine;
using System;

namespace Order.Common
{
    /// <summary>
    /// Типы сокращений адресов
    /// </summary>
    [Serializable]
    public class SocrBase : BaseObject
    {
        /// <summary>
        /// Static and get-only, so this set of attribute paths is shared by every SocrBase and can
        /// only be assigned during type initialization.
        /// </summary>
        public static PathsCollection AllBaseAttributes { get; }

        public string ScName { get; set; }

        /// <summary>
        /// Сокращенное название
        /// </summary>
        public string SocrName { get; set; }

        /// <summary>
        /// Уровень
        /// </summary>
        public string Level { get; set; }

        /// <summary>
        /// Код типа статуса
        /// </summary>
        public string KOD_T_ST { get; set; }
    }
}
