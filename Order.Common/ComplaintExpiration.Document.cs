using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Состояние документа, as the paths of a complaint expiration load it from the action's document.
    /// </summary>
    [Serializable]
    public class DocumentState : BaseObject
    {
    }

    /// <summary>
    /// Действия, доступные с документом (the document's Actions).
    /// </summary>
    [Flags]
    public enum DocumentActions
    {
        None = 0
    }
}
