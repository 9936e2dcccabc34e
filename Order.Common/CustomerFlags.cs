/*
 * Serializable set of four per-customer boolean switches kept under an integer ID.
 */
using System;

using ORM.Engine;
namespace Order.Common
{
  #region CustomerFlags.

  [Serializable]
  public class CustomerFlags : BaseObject
  {
    public static PathsCollection AllBaseAttributes => new PathsCollection()
    {
      0, 1, 2, 3, 4
    };
    public CustomerFlags()
    {
			// All four switches start as true on a new object, unlike bool's default of false.
			// Values assigned after construction replace them.
			this.AutoPublicReduction = true;
			this.AutoAgzrtExport = true;
			this.ComplaintToCA = true;
			this.ComplaintToRZ = true;
    }

    public int ID { get; set; }
		public bool AutoPublicReduction { get; set; }
		public bool AutoAgzrtExport { get; set; }
		public bool ComplaintToCA { get; set; }
		public bool ComplaintToRZ { get; set; }
  }
  #endregion CustomerFlags.
}
