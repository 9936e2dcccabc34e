/*
 * Maps tPromotionCodeMode rows, which carry only an ID and a Name, and exposes five of them as
 * shared static instances fetched by fixed ID when the type is first initialized. Each static
 * property just returns its field, so every read yields the same object. The configuration sets
 * FullFilling and DELETE_STATUS_NOT_APPLICABLE.
 */
using System;
using ORM.Engine.Entities;
using ORM.Engine;

namespace Order.Common
{
    [Serializable]
    [BaseObjectConfig(
        ClassName = "MideTix.CommonObjects.PromotionCodeMode",
        TableName = "tPromotionCodeMode",
        IDFieldName = "ID",
        NameFieldName = "Name",
        MainPathName = "PromotionCodeMode",
        DeleteStatus = BaseObject.DELETE_STATUS_NOT_APPLICABLE,
        FillingStrategy = FillingStrategyType.FullFilling)]
    public class PromotionCodeMode : BaseObject
    {
        /// <summary>
        /// The stored rows of tPromotionCodeMode with these IDs.
        /// </summary>
        private readonly static PromotionCodeMode _без_промокодов = GetPregeneratedObject<PromotionCodeMode>(5919);
        /// <summary>
        /// Static readonly initializers run once, in textual order, during type initialization. If
        /// any GetPregeneratedObject call throws, the type fails to initialize and every later use
        /// of PromotionCodeMode throws TypeInitializationException.
        /// </summary>
        private readonly static PromotionCodeMode _только_по_промокодам = GetPregeneratedObject<PromotionCodeMode>(5920);
        private readonly static PromotionCodeMode _по_промокодам_и_без_них = GetPregeneratedObject<PromotionCodeMode>(5921);
        private readonly static PromotionCodeMode _без_промокодов_и_по_приоритету = GetPregeneratedObject<PromotionCodeMode>(5922);
        private readonly static PromotionCodeMode _по_промокодам_или_по_приоритету = GetPregeneratedObject<PromotionCodeMode>(5923);

        /// <summary>
        /// Returns the cached field without a new lookup, so repeated reads give the same reference
        /// obtained for ID 5919.
        /// </summary>
        public static PromotionCodeMode Без_промокодов
        {
            get { return _без_промокодов; }
        }

        public static PromotionCodeMode Только_по_промокодам
        {
            get { return _только_по_промокодам; }
        }

        public static PromotionCodeMode По_промокодам_и_без_них
        {
            get { return _по_промокодам_и_без_них; }
        }

        public static PromotionCodeMode Без_промокодов_и_по_приоритету
        {
            get { return _без_промокодов_и_по_приоритету; }
        }

        public static PromotionCodeMode По_промокодам_или_по_приоритету
        {
            get { return _по_промокодам_или_по_приоритету; }
        }

        #region Base attributes
        public int ID
        {
            get { return _GetID(); }
            // As in the other classes, the int reaches _SetID as its string form, for example 5920
            // as "5920".
            set { _SetID(value.ToString()); }
        }

        public string Name
        {
            get { return _GetName(); }
            set { _SetName(value); }
        }
        #endregion

        #region Paths
        public static PathsCollection AllBaseAttributes
        {
            get { return _GetAllBaseAttributes(typeof(PromotionCodeMode)); }
        }
        #endregion
    }
}
