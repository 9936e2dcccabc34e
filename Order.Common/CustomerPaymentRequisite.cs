/*
 * Serializable record tying one customer to one payment requisites object under its own integer
 * ID.
 */
using System;

using ORM.Engine;
namespace Order.Common
{
  #region CustomerPaymentRequisite.

  [Serializable]
  public class CustomerPaymentRequisite : BaseObject
  {
    /// <summary>
    /// Each read builds a new collection, so changes made by a caller don't carry over.
    /// </summary>
    public static PathsCollection AllBaseAttributes => new PathsCollection()
    {
      0, 1, 2
    };
    public CustomerPaymentRequisite()
    {

    }

    public int ID { get; set; }
		public Customer Customer { get; set; }
		public PaymentRequisites PaymentRequisites { get; set; }
  }
  #endregion CustomerPaymentRequisite.
}
