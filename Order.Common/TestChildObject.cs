/*
 * Test entity with one property per common column type plus a Parent link; FillRandomly fills some
 * of those fields with pseudo-random values from a caller-supplied Random.
 */
namespace Order.Common {
  using System;

  using ORM.Engine;

  [Serializable()]
  public class TestChildObject : BaseObject {
    public static PathsCollection AllBaseAttributes {
      get {
        return new PathsCollection();
      }
    }
    public int ID { get; set; }
    public bool Bool { get; set; }
    public DateTime Date { get; set; }
    public Int32 Int { get; set; }
    public Int64 Long { get; set; }
    public decimal Money { get; set; }
    public decimal Float { get; set; }
    public string Text { get; set; }
    public string String { get; set; }
    public Guid Guid { get; set; }
    public Byte[] Binary { get; set; }
    public TestParentObject Parent { get; set; }

    /// <summary>
    /// Leaves ID, Bool, Guid, Binary and Parent untouched. Date lands 0 to 999 days after the fixed
    /// start date, and Long is always Int times 100, so 1..99 becomes 100..9900.
    /// </summary>
    public virtual void FillRandomly(Random random) {
      this.Date = new DateTime(2013, 01, 01).AddDays(random.Next(1000));
      this.Int = random.Next(1, 100);
      this.Long = this.Int * 100;
      // Integer division runs before conversion to decimal, so a draw of 4567 stores 45, not
      // 45.67; Money and Float below hold whole numbers 0 to 99.
      this.Money = random.Next(0, 10000) / 100;
      this.Float = random.Next(0, 10000) / 100;
      this.Text = string.Format("Хорошая речь № {0}", random.Next(1, 100));
      this.String = string.Format("String with some random data № {0}", random.Next(1, 100));
      return;
    }
  }
}
