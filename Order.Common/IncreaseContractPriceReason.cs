using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>Основание увеличения цены контракта (a lookup row).</summary>
    [Serializable]
    public class IncreaseContractPriceReason : BaseObject
    {
        public int ID { get; set; }

        public string Name { get; set; }
    }
}
