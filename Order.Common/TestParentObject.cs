namespace Order.Common {
  using System;

  using ORM.Engine;

  /// <summary>
  /// Parent that TestChildObject points at in the ORM tests.
  /// </summary>
  [Serializable()]
  public class TestParentObject : BaseObject {
    public static PathsCollection AllBaseAttributes {
      get {
        return new PathsCollection();
      }
    }
    public int ID { get; set; }
  }
}
