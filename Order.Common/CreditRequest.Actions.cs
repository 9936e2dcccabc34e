using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
  /// <summary>The request's number, customer, reviewing date and the helpers of its protocol.</summary>
  public partial class CreditRequest
  {
    public int Id
    {
      get { return ID; }
      set { ID = value; }
    }

    public string Number { get; set; }

    /// <summary>The customer of the procedure the credit is asked for.</summary>
    public Customer Customer { get; set; }

    /// <summary>Who pays the interest: the organiser or the customer.</summary>
    public CreditCustomerType Заказчик_по_кредиту { get; set; }

    /// <summary>The date the request was reviewed, from which the interest runs.</summary>
    public DateTime Дата_рассмотрения { get; set; }

    /// <summary>The offers on the request.</summary>
    public ChildList CreditOffers
    {
      get { return Offers; }
    }

    /// <summary>The promotion codes given with the request.</summary>
    public ChildList CreditPromotionCodes
    {
      get { return GetChildList("CreditPromotionCodes"); }
    }

    /// <summary>The contents of the request's files one after the other, as they are signed together.</summary>
    private byte[] CalcFilesContent()
    {
      var content = new List<byte>();
      foreach (var file in CreditRequestFiles.OfType<DocumentFile>())
      {
        var fileContent = file.GetOrDownloadContent();
        if (fileContent != null)
          content.AddRange(fileContent);
      }
      return content.ToArray();
    }

    /// <summary>Column names of the request's table.</summary>
    public static class Sql
    {
      public static class Fields
      {
        public const string Id = "ID";
        public const string ProcedureNumber = "ProcedureNumber";
      }
    }
  }

  /// <summary>A credit request for buying (the goods are bought on credit).</summary>
  [Serializable]
  public class BuyCreditRequest : CreditRequest
  {
  }

  /// <summary>Who of the procedure's parties takes the credit's interest.</summary>
  public enum CreditCustomerType
  {
    Организатор,
    Заказчик
  }

  /// <summary>The status of a credit request; a reference to a stored status by its ID.</summary>
  [Serializable]
  public class CreditRequestStatus : BaseObject
  {
    public enum CreditRequestStatusEnum
    {
      Draft = 1,
      Rejected = 2,
      Sent = 3,
      RejectedByTD = 4,
      Rework = 5,
      DraftRejectedByTD = 6
    }

    public CreditRequestStatus()
    {
    }

    public CreditRequestStatus(object context, int id)
    {
      CreditRequestStatusID = id;
      var stored = LoadObject<CreditRequestStatus>(id);
      if (stored != null)
        Name = stored.Name;
    }

    public int CreditRequestStatusID { get; set; }

    public int ID
    {
      get { return CreditRequestStatusID; }
      set { CreditRequestStatusID = value; }
    }

    public string Name { get; set; }
  }

  /// <summary>An action on a lot's trade object (request, offer): its kind, time and comment.</summary>
  [Serializable]
  public class LotTradeObjectAction : BaseObject
  {
    private static readonly Dictionary<string, Func<LotTradeObjectAction>> Kinds = new Dictionary<string, Func<LotTradeObjectAction>>
    {
      { CreditRequestAction.Create, () => new CreditRequestAction() },
      { CreditRequestAction.TDReject, () => new CreditRequestAction() },
      { CreditRequestAction.TDRework, () => new CreditRequestAction() }
    };

    public int ID { get; set; }
    public string ActionType { get; set; }
    public DateTime ActionTime { get; set; }
    public string Comment { get; set; }

    /// <summary>A new action of the kind, stamped now and attached to the object context.</summary>
    public static LotTradeObjectAction CreateAction(object context, string actionType)
    {
      Func<LotTradeObjectAction> create;
      if (!Kinds.TryGetValue(actionType, out create))
        throw new ArgumentException("Unknown action type '" + actionType + "'", "actionType");
      var action = create();
      action.ActionType = actionType;
      action.ActionTime = DateTime.Now;
      ((dynamic)context).Attach(action);
      return action;
    }
  }

  /// <summary>An action on a credit request.</summary>
  [Serializable]
  public class CreditRequestAction : LotTradeObjectAction
  {
    public const string Create = "Create";
    public const string TDReject = "TDReject";
    public const string TDRework = "TDRework";

    public enum CreditRequestStatusEnum
    {
      Draft = CreditRequestStatus.CreditRequestStatusEnum.Draft,
      Rejected = CreditRequestStatus.CreditRequestStatusEnum.Rejected,
      Sent = CreditRequestStatus.CreditRequestStatusEnum.Sent,
      RejectedByTD = CreditRequestStatus.CreditRequestStatusEnum.RejectedByTD,
      Rework = CreditRequestStatus.CreditRequestStatusEnum.Rework,
      DraftRejectedByTD = CreditRequestStatus.CreditRequestStatusEnum.DraftRejectedByTD
    }

    /// <summary>The request the action belongs to (null detaches it).</summary>
    public CreditRequest CreditRequest { get; set; }

    /// <summary>The request the action was taken on.</summary>
    public CreditRequest CurrentCreditRequest { get; set; }

    public CreditRequestActionType CreditRequestActionType { get; set; }
  }

  [Serializable]
  public class CreditRequestActionType : BaseObject
  {
    public int CreditRequestActionTypeID { get; set; }
    public string Name { get; set; }
  }

  /// <summary>The events of credit requests that the platform's listeners handle.</summary>
  public static class CreditRequestEvents
  {
    /// <summary>The request enters the trades waiting for the acceptance of the bid results.</summary>
    public static event Action<CreditRequestAction> EnterToTradesWaitingForAcceptBidResults;

    public static void RaiseEnterToTradesWaitingForAcceptBidResults(CreditRequestAction action)
    {
      var handler = EnterToTradesWaitingForAcceptBidResults;
      if (handler != null)
        handler(action);
    }
  }

  /// <summary>A promotion code activated in the protocol of a credit organisation's offer (TP).</summary>
  [Serializable]
  public class CreditPromotionCodeTP : BaseObject
  {
    public int ID { get; set; }
    public CreditPromotionCode PromotionCode { get; set; }

    /// <summary>The protocol the code is activated in; its offer is the one the code is used for.</summary>
    public CreditProtocol TP { get; set; }
  }

  public partial class CreditPromotionCode
  {
    /// <summary>The request the code is given with.</summary>
    public CreditRequest CreditRequest { get; set; }

    public string PromotionCode
    {
      get { return Value; }
      set { Value = value; }
    }

    public DateTime ValidTo
    {
      get { return ValidThroughDate; }
      set { ValidThroughDate = value; }
    }
  }

  /// <summary>The status of a credit (a stored row).</summary>
  [Serializable]
  public class CreditStatus : BaseObject
  {
    public int ID { get; set; }
    public string Name { get; set; }
  }

  /// <summary>Which values a list property holds: the type that provides them.</summary>
  [AttributeUsage(AttributeTargets.Property)]
  public class ListValuesAttribute : Attribute
  {
    public Type Type { get; set; }
  }

  public partial class CreditAction
  {
    /// <summary>The actions of the credits given on a request (the storage of actions by directive).</summary>
    public class ХранилищеДействийПоДирективе : IEnumerable<BaseObject>
    {
      private readonly CreditRequest _creditRequest;

      public ХранилищеДействийПоДирективе(CreditRequest creditRequest)
      {
        _creditRequest = creditRequest;
      }

      public ХранилищеДействийПоДирективе(BuyCreditRequest creditRequest) : this((CreditRequest)creditRequest)
      {
      }

      public IEnumerator<BaseObject> GetEnumerator()
      {
        return BaseObject.SearchByAttributes<CreditAction>(new Hashtable { { "Credit.CreditRequest", _creditRequest } })
          .Where(a => _creditRequest != null)
          .Cast<BaseObject>().GetEnumerator();
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
        return GetEnumerator();
      }
    }
  }
}

namespace Order.Common
{
  public partial class CreditRequest
  {
    /// <summary>The ID of the participant's account that holds the credit's sum, if the credit has one.</summary>
    public int? SumID { get; set; }

    /// <summary>The open lot of the procedure the credit is asked for.</summary>
    public Lot OpenLot { get; set; }

    /// <summary>The state of the request: its status.</summary>
    public CreditRequestStatus State
    {
      get { return CreditRequestStatus; }
      set { CreditRequestStatus = value; }
    }
  }
}
