/*
 * Serializable record that assigns one customer role to one customer under its own integer ID.
 */
using System;

using ORM.Engine;
namespace Order.Common
{
  #region CustomerOrganizationRole.

  [Serializable]
  public class CustomerOrganizationRole : BaseObject
  {
    /// <summary>
    /// Each read returns a newly built collection.
    /// </summary>
    public static PathsCollection AllBaseAttributes => new PathsCollection()
    {
      0, 1, 2
    };
    public CustomerOrganizationRole()
    {

    }

    public int ID { get; set; }
		public Customer Customer { get; set; }
		public CustomerRole CustomerRole { get; set; }
  }
  #endregion CustomerOrganizationRole.
}
