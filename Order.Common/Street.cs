using ORM.Engine;
using System;

namespace Order.Common
{
    /// <summary>
    /// Сведения об объекте из ФИАСа
    /// </summary>
    [Serializable]
    public class Street : BaseObject
    {
        /// <summary>
        /// Static and get-only, so it is shared by all streets and is assigned only at type
        /// initialization. The codes and the postal index are strings, so leading zeros are kept.
        /// </summary>
        public static PathsCollection AllBaseAttributes { get; }

        /// <summary>
        /// Колонка, связывающее название улицы с ФИАСом
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Сокращение
        /// </summary>
        public SocrBase Socr { get; set; }

        /// <summary>
        /// Код
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Почтовый индекс
        /// </summary>
        public string Index { get; set; }

        /// <summary>
        /// Код ИФНС
        /// </summary>
        public string GNINMB { get; set; }

        /// <summary>
        /// Код территориального участка ИФНС
        /// </summary>
        public string UNO { get; set; }

        /// <summary>
        /// ОКАТО
        /// </summary>
        public string OCATD { get; set; }
    }
}
