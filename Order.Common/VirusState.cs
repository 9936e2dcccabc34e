using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Проверка этого файла на вирус
    /// </summary>
    [Serializable]
    public partial class VirusState : BaseObject
    {
        #region Статические поля

        /// <summary>
        /// Файл не проверен на вирусы
        /// </summary>
        public static VirusState Файл_не_проверен_на_вирусы
        {
            // Each getter calls InitEntity on every read rather than caching, so two reads need
            // not return the same object; compare by ID, not by reference.
            get
            {
                // Identifier 1 is the not-yet-checked state.
                VirusState virusState = (VirusState)Initializer.InitEntity(1);
                return virusState;
            }
        }

        /// <summary>
        /// Файл проверен вирусов - нет
        /// </summary>
        public static VirusState Файл_проверен_вирусов_нет
        {
            get
            {
                // Identifier 2 is checked with nothing found.
                VirusState virusState = (VirusState)Initializer.InitEntity(2);
                return virusState;
            }
        }

        /// <summary>
        /// Файл проверен возможно наличие вредоносных элементов
        /// </summary>
        public static VirusState Файл_проверен_возможно_наличие_вредоносных_элементов
        {
            get
            {
                // Identifier 3 is checked with possible malicious content.
                VirusState virusState = (VirusState)Initializer.InitEntity(3);
                return virusState;
            }
        }

        /// <summary>
        /// Это ссылка - проверка не возможна
        /// </summary>
        public static VirusState Это_ссылка_проверка_не_возможна
        {
            get
            {
                // Identifier 4 marks a link, which cannot be scanned.
                VirusState virusState = (VirusState)Initializer.InitEntity(4);
                return virusState;
            }
        }

        #endregion //Статические поля

        /// <summary>
        /// Runs once before first use; the named getters above do not depend on it.
        /// </summary>
        static VirusState()
        {
            Type classType = typeof(VirusState);
            AllBaseAttributes = InitCurrentClassPaths(classType);
        }

        /// <summary>
        /// Получить все базовые атрибуты
        /// </summary>
        public new static PathsCollection AllBaseAttributes
        {
            get;
            private set;
        }

        /// <summary>
        ///  Идентификатор
        /// </summary>
        public Int32 ID { get; set; }

        /// <summary>
        ///  Наименование
        /// </summary>
        public String Name { get; set; }
    }
}
