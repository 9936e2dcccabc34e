using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Тип жалобы (a lookup row that a complaint refers to, as the violation paths load it).
    /// </summary>
    [Serializable]
    public class ComplaintType : BaseObject
    {
    }
}
