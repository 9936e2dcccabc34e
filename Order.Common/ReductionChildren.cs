using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Запись об изменении процедуры (версия извещения), привязанная к процедуре.
    /// </summary>
    [Serializable]
    public class ReductionChange : BaseObject
    {
        public Reduction ParentReduction { get { return GetObjectRef<Reduction>(); } set { SetObjectRef(value); } }
    }

    /// <summary>
    /// Приобретаемый по процедуре товар.
    /// </summary>
    [Serializable]
    public class ReductionGoodsList : BaseObject
    {
        public Reduction ParentReduction { get { return GetObjectRef<Reduction>(); } set { SetObjectRef(value); } }
    }

    /// <summary>
    /// Ценовое предложение, поданное на торгах процедуры.
    /// </summary>
    [Serializable]
    public class ReductionOffer : BaseObject
    {
        public Reduction Reduction { get { return GetObjectRef<Reduction>(); } set { SetObjectRef(value); } }
    }

    /// <summary>
    /// Уведомление, отправленное по процедуре.
    /// </summary>
    [Serializable]
    public class ReductionNotification : BaseObject
    {
        public Reduction Reduction { get { return GetObjectRef<Reduction>(); } set { SetObjectRef(value); } }
    }

    /// <summary>
    /// Аргументы события, обработчик которого может запретить продолжение действия.
    /// </summary>
    public class EventArgsCanContinue : EventArgs
    {
        /// <summary>Действие можно продолжить (пока ни один обработчик не запретил)</summary>
        public bool CanContinue { get; set; } = true;
    }

    /// <summary>
    /// Событие процедуры, по которому выгружается протокол
    /// </summary>
    public enum ExportEvent
    {
        /// <summary>Опубликован протокол рассмотрения заявок</summary>
        FirstProtocolPublished,
        /// <summary>Опубликован протокол проведения торгов</summary>
        TradeProtocolPublished,
        /// <summary>Опубликован протокол подведения итогов</summary>
        SecondProtocolPublished,
        /// <summary>Опубликован протокол рассмотрения единственной заявки</summary>
        SingleRequestProtocolPublished,
        /// <summary>Процедура отменена</summary>
        Canceled
    }

    /// <summary>
    /// Вид выгружаемого протокола
    /// </summary>
    public enum ExportProtocol
    {
        /// <summary>Протокол рассмотрения первых частей заявок</summary>
        ProtocolEF1,
        /// <summary>Протокол проведения ЭА</summary>
        ProtocolEF2,
        /// <summary>Протокол подведения итогов</summary>
        ProtocolEF3,
        /// <summary>Протокол рассмотрения единственной заявки</summary>
        ProtocolEFSingleApp,
        /// <summary>Протокол рассмотрения заявки единственного участника</summary>
        ProtocolEFSinglePart,
        /// <summary>Протокол о признании ЭА несостоявшимся</summary>
        ProtocolEFInvalidation,
        /// <summary>Протокол об отмене определения поставщика</summary>
        ProtocolCancel
    }
}
