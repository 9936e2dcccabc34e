/*
 * Serializable record linking one customer to one budget under its own integer ID, with a static
 * path list alongside the properties.
 */
using System;

using ORM.Engine;
namespace Order.Common
{
  #region CustomerBudgets.

  [Serializable]
  public class CustomerBudgets : BaseObject
  {
    /// <summary>
    /// Expression-bodied, so every read builds a fresh collection and edits to one result never
    /// reach the next.
    /// </summary>
    public static PathsCollection AllBaseAttributes => new PathsCollection()
    {
      0, 1, 2
    };
    public CustomerBudgets()
    {

    }

    public int ID { get; set; }
		public Budgets Budget { get; set; }
		public Customer Customer { get; set; }
  }
  #endregion CustomerBudgets.
}
