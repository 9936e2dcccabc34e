using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Причина прекращения контракта (a lookup row that a request for contract termination refers to).
    /// </summary>
    [Serializable]
    public class ContractTerminationReason : BaseObject
    {
    }
}
