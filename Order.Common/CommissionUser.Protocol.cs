using System;
using System.Linq;

namespace Order.Common {

  /// <summary>
  /// What the protocols print about a commission member: the role, presence, status and decision, and the
  /// platform user behind the member.
  /// </summary>
  public partial class CommissionUser {
    /// <summary>ID of the member's role in the commission (0 without a role).</summary>
    public int GroupRoleId {
      get { return CommissionRole != null ? CommissionRole.ID : 0; }
    }

    /// <summary>Whether the member was at the meeting (null: not recorded).</summary>
    public bool? IsPresent { get; set; }

    /// <summary>Status text printed after the member's name.</summary>
    public string Status { get; set; }

    /// <summary>The member's decision as the protocol states it.</summary>
    public string ProtocolDecisionValue { get; set; }

    public User User { get; set; }

    /// <summary>The full name; without one, the last, first and middle names that are given.</summary>
    public string GetFullName() {
      if (!string.IsNullOrWhiteSpace(Name))
        return Name;
      return string.Join(" ", new[] { LastName, FirstName, MiddleName }.Where(part => !string.IsNullOrWhiteSpace(part)));
    }
  }
}
