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
    }

    /// <summary>
    /// Вид выгружаемого протокола
    /// </summary>
    public enum ExportProtocol
    {
    }
}
