/*
 * Holds one commission member's record: its identity numbers, name parts and post, plus links to
 * its CommissionRole, Commission and Customer. Most properties are plain auto-properties, while
 * Active goes through the inherited keyed Get and Set. HasRightVote derives the voting right from
 * the linked role, so it depends on CommissionRole being assigned first.
 */
using System;
using System.Runtime.CompilerServices;
using ORM.Engine;
namespace Order.Common {

  [Serializable]
  public partial class CommissionUser : BaseObject {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TryParseName(out string lastName, out string firstName, out string middleName) {
      lastName = null;
      firstName = null;
      middleName = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool HasRightVote() {return CommissionRole != null && CommissionRole.RightVote;}

    public static PathsCollection AllBaseAttributes {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return null;
      }
    }

    public int ID {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }

    /// <summary>
    /// OOS_ID and IdOnEsop are nullable, so null is a valid state for them, separate from ID, which
    /// is a non-nullable int.
    /// </summary>
    public int? OOS_ID {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }

    public string Name {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }
    public string LastName {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }
    public string FirstName {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }
    public string MiddleName {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }
    public string Post {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }

    public CommissionRole CommissionRole {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }

    public Commission Commission {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }

    public Customer Customer {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }

    /// <summary>
    /// Active is the only property here stored under a key ("Active") through the inherited Get and
    /// Set, so it follows the base class's value store rather than a backing field.
    /// </summary>
    public bool Active {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Get<bool>("Active"); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { Set("Active", value); }
    }

    public int Flags {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }

    public int? IdOnEsop {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }
  }
}
