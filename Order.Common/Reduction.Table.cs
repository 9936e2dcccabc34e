namespace Order.Common
{
    #region Usings

    using ORM.Engine;
    using System;

    #endregion Usings

    /// <summary>
    /// Таблица снижений
    /// </summary>
    //[Serializable] declared in Reduction.cs
    public partial class Reduction : BaseObject
    {
	}
}
