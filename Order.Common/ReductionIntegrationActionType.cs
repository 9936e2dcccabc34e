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
    /// Integration event kinds for the first and second protocols and for the contract. Each static
    /// member reads the stored row with its ID.
    /// </summary>
    [Serializable]
    public class ReductionIntegrationActionType : BaseObject
    {
        #region props     
        /// <summary>
        /// Код состояния
        /// </summary> 
        public static ReductionIntegrationActionType Создание_первого_протокола
        {
            // IDs 1–3 cover the first protocol and 4–6 the second. Each group runs create, change,
            // then file replacement.
            get { return GetPregeneratedObject<ReductionIntegrationActionType>(1); }
        }

        /// <summary>
        /// Код состояния
        /// </summary> 
        public static ReductionIntegrationActionType Изменение_первого_протокола
        {
            get { return GetPregeneratedObject<ReductionIntegrationActionType>(2); }
        }

        /// <summary>
        /// Код состояния
        /// </summary> 
        public static ReductionIntegrationActionType Замена_файла_первого_протокола
        {
            get { return GetPregeneratedObject<ReductionIntegrationActionType>(3); }
        }

        /// <summary>
        /// Код состояния
        /// </summary> 
        public static ReductionIntegrationActionType Создание_второго_протокола
        {
            get { return GetPregeneratedObject<ReductionIntegrationActionType>(4); }
        }

        /// <summary>
        /// Код состояния
        /// </summary> 
        public static ReductionIntegrationActionType Изменение_второго_протокола
        {
            get { return GetPregeneratedObject<ReductionIntegrationActionType>(5); }
        }

        /// <summary>
        /// Код состояния
        /// </summary> 
        public static ReductionIntegrationActionType Замена_файла_второго_протокола
        {
            get { return GetPregeneratedObject<ReductionIntegrationActionType>(6); }
        }

        /// <summary>
        /// Код состояния
        /// </summary> 
        public static ReductionIntegrationActionType Создание_контракта
        {
            // IDs 7–10 cover the contract and the refusal protocol.
            get { return GetPregeneratedObject<ReductionIntegrationActionType>(7); }
        }

        /// <summary>
        /// Код состояния
        /// </summary> 
        public static ReductionIntegrationActionType Изменение_контракта
        {
            get { return GetPregeneratedObject<ReductionIntegrationActionType>(8); }
        }

        /// <summary>
        /// Код состояния
        /// </summary> 
        public static ReductionIntegrationActionType Создание_протокола_отказа_от_контракта
        {
            get { return GetPregeneratedObject<ReductionIntegrationActionType>(9); }
        }

        /// <summary>
        /// Код состояния
        /// </summary> 
        public static ReductionIntegrationActionType Отправка_контракта_на_доработку_поставщику
        {
            get { return GetPregeneratedObject<ReductionIntegrationActionType>(10); }
        }

        /// <summary>
        /// Код состояния
        /// </summary> 
        public static ReductionIntegrationActionType Замена_файла_первого_протокола_без_повторной_публикации
        {
            // IDs 11 and 12 are the file replacements that skip republishing. They sit apart from
            // IDs 3 and 6, so code that handles file replacement must check both IDs for each
            // protocol.
            get { return GetPregeneratedObject<ReductionIntegrationActionType>(11); }
        }

        /// <summary>
        /// Код состояния
        /// </summary> 
        public static ReductionIntegrationActionType Замена_файла_второго_протокола_без_повторной_публикации
        {
            get { return GetPregeneratedObject<ReductionIntegrationActionType>(12); }
        }
        /// <summary>
        /// Все базовые атрибуты объекта
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                // Returns a fresh collection on every read, in the same way as
                // ReductionActionType.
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
