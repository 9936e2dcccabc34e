using ORM.Engine;
using Rts;
using System;
using RTS.Web.Utils;

namespace Order.Common
{
    /// <summary>
    ///  Аукцион (44-ФЗ)
    /// </summary>
    [Serializable]
    public class FL44Reduction : Reduction
    {
        #region props
        /// <summary> 
        ///  Базовые атрибуты
        /// </summary>  
        public static new PathsCollection AllBaseAttributes
        {
            get
            {
                // Copies the base class attributes into a new collection, so that adding paths
                // here leaves Reduction.AllBaseAttributes untouched.
                return new PathsCollection(Reduction.AllBaseAttributes);
            }
        }

        /// <summary> 
        /// Номер версии первого Протокола 
        /// </summary>
        public int? ProtocolFirstVersion { get; set; }

        /// <summary> 
        /// Номер версии второго Протокола 
        /// </summary>
        public int? ProtocolSecondVersion { get; set; }

        /// <summary>
        /// Связь с жизнеобеспечением
        /// </summary>
        public bool? IsRelatedToLifeSupport { get; set; }

        /// <summary>
        /// Дополнительная информация заказчика
        /// </summary>
        public string CustomerAddInfo { get; set; }

        /// <summary>
        /// Федеральный закон
        /// </summary>
        public override FederalLaw FederalLaw { get => FederalLaw.FL44; }
        #endregion
        #region Методы
        /// <summary>
        /// Поиск документа по номеру в последней версии
        /// </summary>
        public static FL44Reduction FetchByNumberForLastChange(string number, PathsCollection path)
        {
            // Calls the version lookup with the base class marker for the latest version rather
            // than with a concrete number.
            return FetchByNumberAndVersion(number, Reduction.LAST_VERSION, path);
        }

        /// <summary>
        /// Поиск документа по номеру и версии
        /// </summary>
        public static FL44Reduction FetchByNumberAndVersion(string number, int version, PathsCollection paths)
        {
            // Performs the lookup through the ORM alias for this type, so only FL44Reduction
            // records are searched.
            return ((IListable<FL44Reduction>)Alias<FL44Reduction>())
                .FetchByNumberAndVersion(number, version, paths);
        }

        /// <summary>
        /// Копирование свойств сущности (OrsmObject)
        /// </summary>
        public static void CopyEntityTo(BaseObject srcObj, BaseObject destObj, Func<BaseObject, string, bool> filter, Action<BaseObject> action)
        {
            // Goes through every path and attribute pair on the source. The filter decides which
            // of them are copied.
            foreach (var pathAttr in srcObj.GetPathAndAttributeByObject())
            {
                if (filter(srcObj, pathAttr.Key))
                {
                    var currentAttr = pathAttr.Key;

                    //если меняем значение атрибута
                    if (!srcObj.AttributeIsNull(currentAttr))
                    {
                        // Attributes that reference other objects are not copied. The action is
                        // called on them instead.
                        if (srcObj.GetTypeAttribute(currentAttr).IsSubclassOf(typeof(BaseObject)))
                        {
                            action(srcObj);
                        }
                        else
                        {
                            // Simple values are assigned directly onto the destination using the
                            // same path, and then the action is called, so the action runs once
                            // for every non-null attribute that passes the filter.
                            object oldValue = null;
                            srcObj.GetAttrValue(pathAttr.Key, out oldValue);
                            destObj[currentAttr] = oldValue;
                            action(srcObj);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
