using ORM.Engine;

namespace Order.Common
{
  /// <summary>Paths of CreditRequest's attributes, as the balance of Account loads them.</summary>
  public static class CreditRequestPaths
  {
    public static PropertyPath ID { get { return new PropertyPath("ID"); } }

    /// <summary>The account that holds the credit's sum.</summary>
    public static PropertyPath SumID { get { return new PropertyPath("SumID"); } }
  }

  /// <summary>Paths of PaymentRequisites' attributes.</summary>
  public static class PaymentRequisitesPaths
  {
    public static PathsCollection All
    {
      get
      {
        return new PathsCollection("ID", "BIK", "PersonalAccount", "SettlementAccount", "CorrespondentAccount", "SettlementBankName",
          "SettlementBankAddress", "Account", "ActivationTime", "EndTime", "Participant", "RequisiteName", "RequisiteHistoryID", "Etp",
          "Borrower", "Country", "ForeignBankIdentifier", "ForeignBankName", "ForeignBankAddress", "ForeignSettlementAccount", "RequisiteOwner");
      }
    }
  }
}
