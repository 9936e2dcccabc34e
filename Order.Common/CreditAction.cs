/*
 * Serializable record of one action taken on a credit, holding the action's type, date, user,
 * credit status and comment, plus a static collection shared by all instances.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
  [Serializable]
  public partial class CreditAction : BaseObject
  {
    public static PathsCollection AllBaseAttributes { get; private set; }

    public int ID { get; set; }

    public Credit Credit { get; set; }

    public string ActionType { get; set; }

    public DateTime ActionDate { get; set; }

    public User User { get; set; }

    public CreditStatus CreditStatus { get; set; }

    public string Comment { get; set; }
  }
}
