namespace Order.Common
{
    #region Usings

    using ORM.Engine;
    using System;

    #endregion Usings

    /// <summary>
    /// Таблица снижений
    /// </summary>
    [Serializable]
    public partial class Reduction : BaseObject
    {
	}
}
