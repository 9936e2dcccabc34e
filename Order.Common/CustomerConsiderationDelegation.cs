/*
 * Serializable record linking a customer to a delegate customer, along with a commission and a
 * customer file, under its own integer ID.
 */
using System;

using ORM.Engine;
namespace Order.Common
{
  #region CustomerConsiderationDelegation.

  [Serializable]
  public class CustomerConsiderationDelegation : BaseObject
  {
    public static PathsCollection AllBaseAttributes => new PathsCollection()
    {
      0, 1, 2, 3, 4
    };
    public CustomerConsiderationDelegation()
    {

    }

    public int ID { get; set; }
		public Customer Customer { get; set; }
		/// <summary>
		/// Same type as Customer, so both sides of the delegation are Customer objects and are told
		/// apart only by property.
		/// </summary>
		public Customer CustomerDelegate { get; set; }
		public Commission Commission { get; set; }
		public CustomerFile CustomerDocument { get; set; }
  }
  #endregion CustomerConsiderationDelegation.
}
