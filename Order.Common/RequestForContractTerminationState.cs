/*
 * Defines the stored states of a contract termination information request, each keyed by a byte ID
 * with a name of at most 20 characters. The static accessors return shared instances from
 * ObjectsCache by fixed ID, so code assigns or compares states through them instead of building
 * new objects.
 */
using System;
using System.Xml.Serialization;
using ORM.Engine;
using ORM.Engine.Attributes;

namespace Order.Common
{
    /// <summary>
    /// Статус запроса информации о завершении действии договора.
    /// </summary>
    [ObjectXmlSerializer, Serializable]
    public partial class RequestForContractTerminationState : BaseObject
    {
        #region Obtain Object

        /// <summary>
        /// Every read goes to ObjectsCache again, with no local field. The "as" cast turns a null
        /// or differently typed result into null rather than an exception.
        /// </summary>
        public static RequestForContractTerminationState Формирование
        {
            get { return ObjectsCache.GetObject(typeof(RequestForContractTerminationState), 1) as RequestForContractTerminationState; }
        }
        public static RequestForContractTerminationState Направлен_оператору
        {
            get { return ObjectsCache.GetObject(typeof(RequestForContractTerminationState), 2) as RequestForContractTerminationState; }
        }
        public static RequestForContractTerminationState Отклонен_оператором
        {
            get { return ObjectsCache.GetObject(typeof(RequestForContractTerminationState), 3) as RequestForContractTerminationState; }
        }
        public static RequestForContractTerminationState Утвержден_оператором
        {
            get { return ObjectsCache.GetObject(typeof(RequestForContractTerminationState), 4) as RequestForContractTerminationState; }
        }
        /// <summary>
        /// Each accessor's ID must match a stored row's byte key, for example 5 here.
        /// </summary>
        public static RequestForContractTerminationState Отменен_заказчиком
        {
            get { return ObjectsCache.GetObject(typeof(RequestForContractTerminationState), 5) as RequestForContractTerminationState; }
        }

        #endregion
        #region Properties

        /// <summary>
        /// Returns the attribute paths registered for this type in FromObjectXml.AllAttributes.
        /// </summary>
        public static PathsCollection AllBaseAttributes { get { return FromObjectXml.AllAttributes[typeof(RequestForContractTerminationState)]; } }
		/// <summary>
        /// Код статуса запроса информации о завершении действии договора.
        /// </summary>
        [Key, IdDB(Name = "ID")]
        public byte ID { get; set; }

        /// <summary>
        /// Наименование статуса запроса информации о завершении действии договора.
        /// </summary>
        [Size(20), Required]
        public string Name { get; set; }
        #endregion
    }
}
