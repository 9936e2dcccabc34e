/*
 * Maps the fixed promo-code type list stored in tPromotionCodeType, as set by BaseObjectConfig,
 * and exposes its two entries as static properties. Each entry is fetched once by
 * GetPregeneratedObject during static initialisation, and every later read returns that same
 * shared instance. ID and Name only pass through to the base-class accessors.
 */
using System;
using ORM.Engine.Entities;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// A fixed list of promo-code types, with no delete status and full filling, in the same
    /// pattern as PromotionCodeMode.
    /// </summary>
    [Serializable]
    [BaseObjectConfig(
        ClassName = "MideTix.CommonObjects.PromotionCodeType",
        TableName = "tPromotionCodeType",
        IDFieldName = "ID",
        NameFieldName = "Name",
        MainPathName = "PromotionCodeType",
        DeleteStatus = BaseObject.DELETE_STATUS_NOT_APPLICABLE,
        FillingStrategy = FillingStrategyType.FullFilling)]
    public class PromotionCodeType : BaseObject
    {
        /// <summary>
        /// The stored rows of tPromotionCodeType with IDs 5915 and 5916.
        /// </summary>
        private readonly static PromotionCodeType _многоразовый_промо_код = GetPregeneratedObject<PromotionCodeType>(5915);
        private readonly static PromotionCodeType _одноразовый_промо_код = GetPregeneratedObject<PromotionCodeType>(5916);

        public static PromotionCodeType Многоразовый_промо_код
        {
            get { return _многоразовый_промо_код; }
        }

        public static PromotionCodeType Одноразовый_промо_код
        {
            get { return _одноразовый_промо_код; }
        }

        #region Base attributes
        public int ID
        {
            get { return _GetID(); }
            // _SetID takes a string, so the int is converted first; for example 5916 is stored as
            // "5916".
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
            // Passing this type makes the base class return the attribute paths of
            // PromotionCodeType rather than of another subclass.
            get { return _GetAllBaseAttributes(typeof(PromotionCodeType)); }
        }
        #endregion
    }
}
