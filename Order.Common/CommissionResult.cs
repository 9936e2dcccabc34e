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
        public static CommissionResult Формирование { get { return GetPregeneratedObject<CommissionResult>(1); } }
        /// <summary>
        /// На рассмотрении.
        /// </summary>
        public static CommissionResult На_рассмотрении { get { return GetPregeneratedObject<CommissionResult>(2); } }
        /// <summary>
        /// Допущен к участию.
        /// </summary>
        public static CommissionResult Допущен_к_участию { get { return GetPregeneratedObject<CommissionResult>(3); } }
        /// <summary>
        /// Отказ в допуске к участию.
        /// </summary>
        public static CommissionResult Отказ_в_допуске_к_участию { get { return GetPregeneratedObject<CommissionResult>(4); } }
        /// <summary>
        /// Соответствует требованиям.
        /// </summary>
        public static CommissionResult Соответствует_требованиям { get { return GetPregeneratedObject<CommissionResult>(5); } }
        /// <summary>
        /// Не соответствует требованиям.
        /// </summary>
        public static CommissionResult Не_соответствует_требованиям { get { return GetPregeneratedObject<CommissionResult>(6); } }
        /// <summary>
        /// Отсутствует.
        /// </summary>
        public static CommissionResult Отсутствует { get { return GetPregeneratedObject<CommissionResult>(7); } }
        /// <summary>
        /// Присутствует.
        /// </summary>
        public static CommissionResult Присутствует { get { return GetPregeneratedObject<CommissionResult>(8); } }

        /// <summary>	
        /// Все хранимые в БД свойства объекта, включая поля обратных связей
        /// </summary>
        public static PathsCollection AllBaseAttributes { get { return null; } }

        public int ID
        {
            get { return Get<int>("ID"); }
            set { Set("ID", value); }
        }

        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }
        #endregion
    }
}
