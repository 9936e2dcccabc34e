using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Результат.
    /// </summary>
    [Serializable]
    public partial class CommissionResult : BaseObject
    {
        #region ↓ Свойства объекта, видимые клиенту
        /// <summary>
        /// Формирование.
        /// </summary>
        public static CommissionResult Формирование { get { return LoadObject<CommissionResult>("Name", "Формирование"); } }
        /// <summary>
        /// На рассмотрении.
        /// </summary>
        public static CommissionResult На_рассмотрении { get { return LoadObject<CommissionResult>("Name", "На рассмотрении"); } }
        /// <summary>
        /// Допущен к участию.
        /// </summary>
        public static CommissionResult Допущен_к_участию { get { return LoadObject<CommissionResult>("Name", "Допущен к участию"); } }
        /// <summary>
        /// Отказ в допуске к участию.
        /// </summary>
        public static CommissionResult Отказ_в_допуске_к_участию { get { return LoadObject<CommissionResult>("Name", "Отказ в допуске к участию"); } }
        /// <summary>
        /// Соответствует требованиям.
        /// </summary>
        public static CommissionResult Соответствует_требованиям { get { return LoadObject<CommissionResult>("Name", "Соответствует требованиям"); } }
        /// <summary>
        /// Не соответствует требованиям.
        /// </summary>
        public static CommissionResult Не_соответствует_требованиям { get { return LoadObject<CommissionResult>("Name", "Не соответствует требованиям"); } }
        /// <summary>
        /// Отсутствует.
        /// </summary>
        public static CommissionResult Отсутствует { get { return LoadObject<CommissionResult>("Name", "Отсутствует"); } }
        /// <summary>
        /// Присутствует.
        /// </summary>
        public static CommissionResult Присутствует { get { return LoadObject<CommissionResult>("Name", "Присутствует"); } }

        /// <summary>	
        /// Все хранимые в БД свойства объекта, включая поля обратных связей
        /// </summary>
        public static PathsCollection AllBaseAttributes { get { return null; } }

        /// <summary>
        /// The getter always returns 0 and assignments are discarded, so ID comparisons treat every
        /// result as the same.
        /// </summary>
        public int ID
        {
            // Code that looks up a result by ID gets 0 for every instance, Формирование and
            // Присутствует alike.
            get { return 0; }
            set { }
        }

        public string Name
        {
            // Always null, and the setter keeps nothing, so displaying a result needs a null check
            // or another source for its text.
            get { return null; }
            set { }
        }
        #endregion
    }
}
