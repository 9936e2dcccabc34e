using System.Collections.Generic;

namespace Order.Common.Sync
{
    /// <summary>
    /// Профиль пользователя в контексте запроса ("МойПрофиль"): the auctions the user may work with.
    /// </summary>
    public class User
    {
        /// <summary>Идентификаторы аукционов, доступных пользователю.</summary>
        public List<int> Reductions { get; } = new List<int>();
    }
}
