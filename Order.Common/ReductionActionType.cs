using ORM.Engine;
using Rts;
using System;
using RTS.Web.Utils;
using BaseTrade.Public.Cryptography.Message;
using Ranet.Soap.Extensions.Services;
using Signature.Model;
using Protocols.Data.Common;
using Protocols.Data.States;
using WCF.Utils;
using Protocols.Common;
using ZENTANO.Data.Common;
using Common;
using Newtonsoft.Json;
using Order.Common;
using Order.Common.Lots;

namespace Order.Common
{
    /// <summary>
    /// Action kinds recorded on an auction. Each static member reads the stored row with its ID.
    /// </summary>
    [Serializable]
    public class ReductionActionType : BaseObject
    {
        #region props              
        /// <summary>
        /// Код типа действия
        /// </summary> 
        public static ReductionActionType Создан
        {
            // IDs run from 1 to 13 with no gaps. Renumbering any of them changes what stored rows
            // mean.
            get { return GetPregeneratedObject<ReductionActionType>(1); }
        }

        /// <summary>
        /// Код типа действия
        /// </summary> 
        public static ReductionActionType Формирование_документа
        {
            get { return GetPregeneratedObject<ReductionActionType>(2); }
        }

        /// <summary>
        /// Код типа действия
        /// </summary> 
        public static ReductionActionType Принято_на_рассмотрение
        {
            get { return GetPregeneratedObject<ReductionActionType>(3); }
        }

        /// <summary>
        /// Код типа действия
        /// </summary> 
        public static ReductionActionType Отклонено
        {
            get { return GetPregeneratedObject<ReductionActionType>(4); }
        }

        /// <summary>
        /// Код типа действия
        /// </summary> 
        public static ReductionActionType Подано_повторно
        {
            get { return GetPregeneratedObject<ReductionActionType>(5); }
        }

        /// <summary>
        /// Код типа действия
        /// </summary> 
        public static ReductionActionType Документ_отправлен
        {
            get { return GetPregeneratedObject<ReductionActionType>(6); }
        }

        /// <summary>
        /// Код типа действия
        /// </summary> 
        public static ReductionActionType Размещено
        {
            get { return GetPregeneratedObject<ReductionActionType>(7); }
        }

        /// <summary>
        /// Код типа действия
        /// </summary> 
        public static ReductionActionType Размещению_не_подлежит
        {
            get { return GetPregeneratedObject<ReductionActionType>(8); }
        }

        /// <summary>
        /// Код типа действия
        /// </summary> 
        public static ReductionActionType Утверждено
        {
            get { return GetPregeneratedObject<ReductionActionType>(9); }
        }

        /// <summary>
        /// Код типа действия
        /// </summary> 
        public static ReductionActionType Внесены_изменения
        {
            get { return GetPregeneratedObject<ReductionActionType>(10); }
        }

        /// <summary>
        /// Код типа действия
        /// </summary> 
        public static ReductionActionType Отменено
        {
            get { return GetPregeneratedObject<ReductionActionType>(11); }
        }

        /// <summary>
        /// Код типа действия
        /// </summary> 
        public static ReductionActionType Отмена_аукциона
        {
            // This is a separate code (12) from Отменено (11), so the two cancellation kinds must
            // not be merged.
            get { return GetPregeneratedObject<ReductionActionType>(12); }
        }

        /// <summary>
        /// Код типа действия
        /// </summary> 
        public static ReductionActionType Восстановлено
        {
            get { return GetPregeneratedObject<ReductionActionType>(13); }
        }

        /// <summary>
        /// Все базовые атрибуты объекта
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                // A new collection is built on every read, so callers can extend it without
                // affecting other callers.
                return new PathsCollection()
                    .Attr<int>(it.ID)
                    .Attr<string>(it.Name);
            }
        }


        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        #endregion
    }
}
