// Stands in for the platform's ORM: the ordering item and the selection parameters of a paged listing
// (the callers only pass them on).
using System;

namespace ORM.Engine
{
    /// <summary>One ordering field of a paged listing.</summary>
    [Serializable]
    public class OrderByItem
    {
    }

    /// <summary>The parameters of a listing selection; entity listings derive their own filters from it.</summary>
    [Serializable]
    public class ListSelectionParameters
    {
    }
}
