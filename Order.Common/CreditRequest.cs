/*
 * Models a credit request as a persisted ORM object tied to a procedure and a participant, and
 * reads related data through ObjectQuery.Load path queries such as {CreditRequest.Offers...}.
 * CreateCreditProtocolEntry finds or creates the credit protocol for a credit organization, adds
 * an entry and then either revokes earlier moderation results or records the outcome of a credit
 * offer. Both branches can move the request to a new status through Сменить_статус. Сменить_статус
 * can call back into GetCreditProtocol and CreateCreditProtocolEntry. The protocol methods attach
 * this object and a freshly loaded procedure to the shared ObjectContext, stamp the procedure's
 * PublicationDate with the current time, and detach the procedure before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;

using ORM;
using ORM.Engine;
using ORM.Engine.Schema;
using ORM.Engine.Trace;

namespace Order.Common
{
  [Serializable]
  public partial class CreditRequest : BaseObject
  {
    #region Properties
    /// <summary>
    /// Выборка параметров сообщения по кредиту
    /// </summary>
    public static PathsCollection AllBaseAttributes
    {
      get
      {
        // A new collection is built on every get. The Offers path keeps only offers that are
        // neither revoked nor renounced, and Actions come newest first. The same set serves as the
        // return attributes for the protocol and promotion-code queries below.
        return new PathsCollection(new[] {
          "ID",
          "Procedure",
          "Participant",
          "DateCreated",
          "TradeMaintenanceSum",
          "LastApplicationDate",
          "CreditSum",
          "CreditDeadline",
          "CreditRequestFiles",
          "CreditRequestStatus",
          "LotParticipant",
          "Signature",
          "Offers.Filter({IsRevoke}==false && {IsRenounced}==false)",
          "Credits",
          "Actions.Sort({ActionTime} DESC)",
          "CreditContractSigner",
          "CreditContractSignerPost",
          "CreditContractSignerPostName",
          "CreditContractSignerAuthorityDocument",
          "PromotionCode",
          "Notifications"});
      }
    }
    #endregion Properties

    #region Public Methods

    /// <summary>
    /// Получить транзакцию "списание" по транзакции "заморозка"
    /// </summary>
    /// <param name="transaction">транзакция "заморозка"</param>
    /// <param name="returnAttributes">возвращаемые атрибуты</param>
    /// <returns></returns>
    public static AccountTransaction GetWithdrawTransaction(AccountTransaction transaction, PathsCollection returnAttributes)
    {
      // Takes the single newest action by ActionTime whose application transactions have the given
      // transaction as their current one. Because of the `as` cast, the result is null when the
      // loaded object is not an AccountTransaction.
      var ret = ObjectQuery.Load(
        "SELECT Top 1 {PurchaseApplication.CreditProtocolEntry.CreditRequest.Actions} "+
        "FROM [AccountTransaction] " +
        "WHERE {PurchaseApplication.CreditProtocolEntry.CreditRequest.Actions.ApplicationTransactions.CurrentTransaction}=? " +
        "ORDER BY {PurchaseApplication.CreditProtocolEntry.CreditRequest.Actions.ActionTime} DESC",
        returnAttributes, transaction) as AccountTransaction;
      // The caller must handle a null result.
      return ret;
    }

    /// <summary>
    /// Найти указанный промокод на указанную дату среди промокодов заявки
    /// </summary>
    /// <param name="promotionCode"></param>
    /// <param name="date"></param>
    /// <returns></returns>
    public bool Промокод_верный(string promotionCode, DateTime date)
    {
      // Each call runs a fresh database query. The result is true as soon as one valid code is
      // found.
      return FindPromotionCodes(promotionCode, date).Count > 0;
    }

    public List<CreditPromotionCode> FindPromotionCodes(string promotionCode, DateTime date)
    {
      // Matches this request's ID and the exact code string. ValidTo is compared with >=, so a
      // code whose ValidTo equals the given date still counts. Arguments bind positionally to {0},
      // {1} and {2}. Any loaded object that is not a CreditPromotionCode makes the cast throw.
      return ObjectQuery.Load(
        "SELECT {CreditOffer.CreditRequest.CreditPromotionCodes} "+
        "FROM [CreditOffer] "+
        "WHERE {CreditOffer.CreditRequest.ID}={0} AND {CreditOffer.CreditRequest.CreditPromotionCodes.PromotionCode}={1} AND {CreditOffer.CreditRequest.CreditPromotionCodes.ValidTo}>={2}",
        AllBaseAttributes,
        ID, promotionCode, date
      ).Select(t => (CreditPromotionCode) t).ToList();
    }
    /// <summary>
    /// Проверка наличия промокода у ТП
    /// </summary>
    /// <param name="promotionCode"></param>
    /// <param name="date"></param>
    /// <returns></returns>
    public bool Промокод_активирован(string promotionCode, DateTime date)
    {
      // Only offers whose EvaluationResult is exactly false are considered. For every promotion
      // code of such an offer's request that matches the string and is still valid on the date, a
      // separate database query loads CreditPromotionCodeTP rows for that code. The code is kept
      // when a row refers to it. For example, two such offers with one matching code each cost two
      // queries.
      var codes = (
        from creditOffer in Offers.Cast<CreditOffer>()
        where creditOffer.EvaluationResult == false
        from code in creditOffer.CreditRequest.CreditPromotionCodes.Cast<CreditPromotionCode>()
        where code.PromotionCode == promotionCode &&
              code.ValidTo >= date
        from o in ObjectQuery.Load(
          "SELECT {CreditPromotionCodeTP} FROM [CreditPromotionCodeTP] " +
          "INNER JOIN [CreditOffer] " +
          "ON {CreditPromotionCodeTP.TP.CreditOffer}={CreditOffer} " +
          "WHERE {CreditOffer.EvaluationResult}=0 AND {CreditPromotionCodeTP.PromotionCode}=? AND {CreditPromotionCodeTP.PromotionCode.ValidTo}>=?",
          AllBaseAttributes, code, date)
            .Select(t => (CreditPromotionCodeTP) t)
        where code == o.PromotionCode
        select code).ToList();
      // True when at least one code survived both the in-memory filter and the per-code query.
      return codes.Count > 0;
    }

    public CreditProtocol CreateCreditProtocol(Participant creditOrganization)
    {
      // Passes no offer, a single-space message, isRevoke false, no file check and no signature.
      // Neither the revoke branch nor the offer branch of CreateCreditProtocolEntry runs, so no
      // status changes. The call only finds or creates the protocol and adds one entry to it.
      return CreateCreditProtocolEntry(creditOrganization.Stakeholder, creditOrganization, null, " ", false, false, null).CreditProtocol;
    }

    /// <summary>
    /// Performs the same protocol lookup as CreateCreditProtocolEntry but never creates anything.
    /// It returns null when no protocol matches, and it still updates the procedure's
    /// PublicationDate as a side effect.
    /// </summary>
    public CreditProtocol GetCreditProtocol(Participant creditOrganization)
    {
      var context = ObjectContext;
      context.Attach(this);
      Participant.GetParticipant(ObjectContext);
      // Reloads the procedure from the database with its full attribute set instead of using the
      // Procedure property. First() throws if the request has no procedure.
      var procedure =
        ObjectQuery.Load(
          "SELECT {CreditRequest.Procedure} FROM [CreditRequest] WHERE {CreditRequest.ID}=?", Procedure.AllBaseAttributes, this)
                   .Select(t => (Procedure) t).First(); /* кэш сбрасывается, если вернуть параметры со скоупом*/
      // The procedure must be attached before PublicationDate is changed, so that the new value
      // belongs to this context. It is detached again before the method returns.
      context.Attach(procedure);
      procedure.PublicationDate = DateTime.Now;
      CreditProtocol creditProtocol;
      // When the request's participant has RuleLevel 0, the lookup takes any protocol for this
      // credit organization whose owner has RuleLevel 1. Otherwise it takes only a protocol owned
      // by the request's own participant.
      if (Participant.RuleLevel == 0)
      {
        var reader = ObjectQuery.Load(
          "SELECT {CreditRequest.Offers.CreditProtocolEntry.CreditProtocol} " +
          "FROM [CreditRequest] " +
          "WHERE {CreditRequest.ID}=? " +
          "AND {CreditRequest.Offers.CreditOrganization}=? " +
          "AND {CreditRequest.Offers.CreditProtocolEntry.CreditProtocol.Participant.RuleLevel}=1", AllBaseAttributes, this,
                                creditOrganization);
        // FirstOrDefault gives null when nothing matches. The `as` cast also turns any
        // non-protocol row into null.
        creditProtocol = (
          from t in reader
          select (t as CreditProtocol)
          )
          .FirstOrDefault();
      }
      else
      {
        var reader = ObjectQuery.Load(
          "SELECT {CreditRequest.Offers.CreditProtocolEntry.CreditProtocol} FROM [CreditRequest] WHERE {CreditRequest.ID}=? AND {CreditRequest.Offers.CreditOrganization}=? AND {CreditRequest.Offers.CreditProtocolEntry.CreditProtocol.Participant}=?", AllBaseAttributes, this,
                                creditOrganization, Participant);
        creditProtocol = (
          from t in reader
          select (t as CreditProtocol)
                  )
          .FirstOrDefault();
      }

      context.Detach(procedure);
      return creditProtocol;
    }

    /// <summary>
    /// Finds or creates the protocol, then optionally verifies the file signature and creates the
    /// entry. After that it takes one of two paths: a revoke path (isRevoke) or an offer path
    /// (creditOffer not null). With neither set, the entry is simply added. The optional
    /// messageTheme defaults to null.
    /// </summary>
    public CreditProtocolEntry CreateCreditProtocolEntry(Participant currentParticipant, Participant creditOrganization, CreditOffer creditOffer, string messageText,
      bool isRevoke, bool isAttachFiles, byte[] signature, string messageTheme = null)
    {
      var context = ObjectContext;
      context.Attach(this);
      Participant.GetParticipant(ObjectContext);
      var procedure = 
        ObjectQuery.Load(
         "SELECT {CreditRequest.Procedure} FROM [CreditRequest] WHERE {CreditRequest.ID}=?", Procedure.AllBaseAttributes, this)
        .Select(t => (Procedure)t).First(); /* кэш сбрасывается, если вернуть параметры со скоупом*/
      context.Attach(procedure);
      procedure.PublicationDate = DateTime.Now;
      CreditProtocol creditProtocol;
      if (Participant.RuleLevel == 0)
      {
        var reader = ObjectQuery.Load(
          "SELECT {CreditRequest.Offers.CreditProtocolEntry.CreditProtocol} " +
          "FROM [CreditRequest] "+
          "WHERE {CreditRequest.ID}=? " +
          "AND {CreditRequest.Offers.CreditOrganization}=? " +
          "AND {CreditRequest.Offers.CreditProtocolEntry.CreditProtocol.Participant.RuleLevel}=1", AllBaseAttributes, this,
                                creditOrganization);
        creditProtocol = (
          from t in reader
          select (t as CreditProtocol)
          ) 
          .FirstOrDefault();
      }
      else
      {
        var reader = ObjectQuery.Load(
          "SELECT {CreditRequest.Offers.CreditProtocolEntry.CreditProtocol} FROM [CreditRequest] WHERE {CreditRequest.ID}=? AND {CreditRequest.Offers.CreditOrganization}=? AND {CreditRequest.Offers.CreditProtocolEntry.CreditProtocol.Participant}=?", AllBaseAttributes, this,
                                creditOrganization, Participant);
        creditProtocol = (
          from t in reader
          select (t as CreditProtocol)
                  )
          .FirstOrDefault();
      }
      // A new protocol is added to the context only when the lookup found none. It is marked
      // actual and bound to the reloaded procedure, this request's participant and the credit
      // organization.
      if (creditProtocol == null)
      {
        creditProtocol = new CreditProtocol(context)
        {
          Procedure = procedure,
          IsActual = true,
          Participant = Participant,
          CreditOrganization = creditOrganization
        };
      }

      if (isAttachFiles)
      {
        // Verification runs after a new protocol may already have been added to the context. A
        // failed signature throws before the entry is created.
        CheckFileSignature(CalcFilesContent(), signature);
      }
      
      // The entry is timestamped with the local current time and linked to both this request and
      // the protocol.
      CreditProtocolEntry protocolEntry = new CreditProtocolEntry(context)
                                            {
                                              CreditRequest = this,
                                              EntryTime = DateTime.Now,
                                              MessageText = messageText,
                                              CreditProtocol = creditProtocol,
                                              MessageTheme = messageTheme
                                            };

      var lastEntry = creditProtocol.LastEntry;
      // Revoke path: every moderation entry of the protocol's last entry that has a result has
      // that result marked not actual. The new entry is then flagged as a revoke protocol.
      if (isRevoke != false)
      {
        if (lastEntry != null)
        {
          (lastEntry.ModerationEntries.Cast<CreditRequestModerationEntry>()
                    .Where(t => t.CreditModerationResult != null)).ToList()
            .ForEach(t => t.CreditModerationResult.IsActual = false);
        }
        protocolEntry.IsRevokeProtocol = true;
        #region Проверка полномочий участника
        // Only a request in status RejectedByTD changes state here. It moves to the status built
        // with ID 2 and records a TDReject action.
        if (CreditRequestStatus.CreditRequestStatusID == (int) CreditRequestStatus.CreditRequestStatusEnum.RejectedByTD)
        {
          var status = new CreditRequestStatus(context, 2);
          Сменить_статус(status, CreditRequestAction.TDReject, " ");
        }
        #endregion
      } 
      else if (creditOffer != null)
      {
        // Is true only when the offer is neither renounced nor revoked and its EvaluationResult is
        // true. For example, IsRenounced false, IsRevoke false and EvaluationResult null give
        // false.
        protocolEntry.EvaluationResult = (!creditOffer.IsRenounced) && (!creditOffer.IsRevoke) && (creditOffer.EvaluationResult != null) && ((bool)creditOffer.EvaluationResult);
        var lastHierarchyEntry = creditProtocol.LastHierarchyEntry;
        // Earlier results are invalidated only when the last entry is also the last hierarchy
        // entry.
        if (lastEntry != null && lastEntry == lastHierarchyEntry)
        {
          (lastEntry.ModerationEntries.Cast<CreditRequestModerationEntry>().Where(t =>
            t.CreditModerationResult != null)).ToList()
            .ForEach(t => t.CreditModerationResult.IsActual = false);
        }
        // All moderation entries of the last hierarchy entry that already had a result receive one
        // shared new result. That result copies the offer's terms and is Accepted when the offer's
        // EvaluationResult is true, otherwise Rejected. For example, if two of three moderation
        // entries had results, both point to the same new object afterwards.
        if (lastHierarchyEntry != null)
        {
          // The entries are gathered before any result is reassigned, so the filter sees the state
          // as it was before the assignment.
          var list = new List<CreditRequestModerationEntry>();
          list.AddRange(lastHierarchyEntry.ModerationEntries.Cast<CreditRequestModerationEntry>().Where(t => t.CreditModerationResult != null));

          var creditModerationResult = new CreditModerationResult(context)
          {
            IsActual = true,
            CreditModerationOption = creditOffer.EvaluationResult == true ? CreditModerationOptions.Accepted() : CreditModerationOptions.Rejected(),
            TradeMaitenanceSum = creditOffer.TradeMaintenanceSum,
            CreditOfferConditionText = creditOffer.CreditOfferConditionText,
            CreditDeadLine = creditOffer.CreditDeadLine,
            Rate = creditOffer.Rate,
            ReleaseDate = creditOffer.ReleaseDate,
            HasImpactOnPurchase = creditOffer.HasImpactOnPurchase
          };
          list.ForEach(t => t.CreditModerationResult = creditModerationResult);
        
          // The entry is marked as having passed control only when a hierarchy entry existed to
          // carry the new result.
          protocolEntry.IsControlPassed = true;
        }

        protocolEntry.ConfirmEntry(creditOffer);
        // For a RuleLevel 0 credit organization, actions of type Rejected are unlinked by clearing
        // their CreditRequest. The status then advances: Draft goes to the status with ID 3
        // through a Create action, and DraftRejectedByTD goes to ID 5 through a TDRework action.
        // Any other status is left as it is.
        if (creditOrganization.RuleLevel == 0)
        {
          (Actions.Cast<CreditRequestAction>()
            .Where(t => t.CreditRequestActionType.CreditRequestActionTypeID == (int)CreditRequestAction.CreditRequestStatusEnum.Rejected)).ToList()
             .ForEach(t => t.CreditRequest = null);
          switch (CreditRequestStatus.CreditRequestStatusID)
          {
            case (int)CreditRequestStatus.CreditRequestStatusEnum.Draft:
              var status = new CreditRequestStatus(context, 3);
              Сменить_статус(status, CreditRequestAction.Create, " ");
              break;
            case (int) CreditRequestStatus.CreditRequestStatusEnum.DraftRejectedByTD:
              var status0 = new CreditRequestStatus(context, 5);
              Сменить_статус(status0, CreditRequestAction.TDRework, " ");
              break;
          }
        }
        else
        {
          (Actions.Cast<CreditRequestAction>()
            .Where(t => t.CreditRequestActionType.CreditRequestActionTypeID == (int)CreditRequestAction.CreditRequestStatusEnum.RejectedByTD)).ToList()
             .ForEach(t => t.CreditRequest = null);
        }
      }
     
      // Runs on every path that returns normally, so the procedure reloaded at the start never
      // stays attached.
      context.Detach(procedure);
      return protocolEntry;
    }

    /// <summary>
    /// Sends the content and the signature to the signing service through DefaultProcessor. An
    /// invalid result throws InvalidOperationException carrying the service's error message.
    /// </summary>
    private void CheckFileSignature(byte[] content, byte[] signature)
    {
      var info = new DefaultProcessor().VerifySignatureOnService(content, signature);
      if (!info.Valid)
        throw new InvalidOperationException("Подпись файлов заявки на кредит не прошла проверку: " + info.ErrorMessage);
    }

    public List<BaseObject> GetCreditProtocols()
    {

      // The list is filled once from a single query and returned as BaseObject so that callers can
      // treat it generically.
      List<BaseObject> list = new List<BaseObject>();
      
      // Uses the Procedure property when it is set. Otherwise it loads the procedure by request
      // ID. Either way, restrictions are built for the participant's RuleLevel.
      var procedureRestrictions = 
        Procedure != null
        ? Procedure.BuildRestrictions(Participant.RuleLevel)
        : 
          ObjectQuery.Load(
            "SELECT {CreditRequest.Procedure} FROM [CreditRequest] WHERE {CreditRequest.ID}=?",
            Procedure.AllBaseAttributes, 
            this)
          .Cast<Procedure>()
          .FirstOrDefault()
          .BuildRestrictions(Participant.RuleLevel);

      // The restriction text is spliced into the query inside parentheses and combined with AND.
      // Only protocols that have an Offer are returned.
      var collection = ObjectQuery.Load(
              "SELECT {CreditRequest.Offers.CreditProtocolEntry.CreditProtocol} FROM [CreditRequest] WHERE {CreditRequest.ID}=? AND {CreditRequest.Offers.CreditProtocolEntry.CreditProtocol.Offer}<>NULL AND (" +
              procedureRestrictions + ")",
            CreditProtocol.AllBaseAttributesForList, this);

      list.AddRange(collection.Cast<BaseObject>());
      
      return list;
    }

    /// <summary>
    /// Сменить статус заявки
    /// </summary>
    /// <param name="status"></param>
    public CreditRequest Сменить_статус(CreditRequestStatus status, string actionType, string comment)
    {
      // Attaches this request and creates an action of the given type. The `as` cast leaves the
      // action null if CreateAction returns another type. The comment is set, the action is linked
      // to this request and the new status is assigned before the switch runs.
      var context = ObjectContext;
      context.Attach(this); 
      Participant.GetParticipant(ObjectContext);
      CreditRequestAction action = LotTradeObjectAction.CreateAction(context, actionType) as CreditRequestAction;
      action.Comment = comment;
      action.CurrentCreditRequest = this;
      CreditRequestStatus = status;

      // The status ID is read as CreditRequestAction.CreditRequestStatusEnum. Only Draft and
      // DraftRejectedByTD have cases, and Draft does nothing extra.
      switch ((CreditRequestAction.CreditRequestStatusEnum)status.CreditRequestStatusID)
      {
        case CreditRequestAction.CreditRequestStatusEnum.Draft:
          break;
        case CreditRequestAction.CreditRequestStatusEnum.DraftRejectedByTD:
          // Any existing protocol for the organizer's stakeholder is deleted before a new entry is
          // produced.
          var try1 = GetCreditProtocol(Procedure.Organizer.Stakeholder);
          if (try1 != null) context.Delete(try1);
          // With no offers, the nested CreateCreditProtocolEntry call passes no offer and isRevoke
          // false. That call therefore does not re-enter Сменить_статус. With offers, the first
          // offer is signed by the organizer instead.
          var protocolEntry = Offers.Count == 0
                                ? CreateCreditProtocolEntry(Procedure.Organizer.Stakeholder,
                                                            Procedure.Organizer.Stakeholder, null,
                                                            " ", false, false, null)
                                : ((CreditOffer)Offers[0]).Sign(Procedure.Organizer);

          // The new moderation entry is marked as the stakeholder's rate. It receives an Accepted
          // result with no copied offer terms and is then flagged as revoked.
          var entryModeration = new CreditRequestModerationEntry(context)
          {
            IsActual = true,
            CreditProtocolEntry = protocolEntry,
            StakeholderRate = true
          };

          var creditModerationResult = new CreditModerationResult(context)
          {
              IsActual = true, CreditModerationOption = CreditModerationOptions.Accepted()
          };

          entryModeration.CreditModerationResult = creditModerationResult;

          entryModeration.IsRevoke = true;

          // The event is raised only for this status and receives the action created above.
          CreditRequestEvents.RaiseEnterToTradesWaitingForAcceptBidResults(action);
          break;
      }
      // Detaches the Procedure property itself. This is separate from the copy that the protocol
      // methods reload and detach.
      context.Detach(Procedure);
      return this;
    }

    /// <summary>
    /// Добавить уведомление
    /// </summary>
    /// <param name="type"></param>
    /// <param name="startDate"></param>
    public NotificationObject AddNotification(int type, DateTime startDate)
    {
      // Delegates to NotificationObject with null as the second argument, so the notification is
      // tied only to this request.
      return NotificationObject.AddNotification(this, null, type, startDate);
    }
    #endregion Public Methods

    #region Collections

    /// <summary>
    /// ID
    /// </summary>
    [SchemaAttribute(IndexType.Index, 1, GenerateIndexOn=true)]
    public int ID { get; set; }

    /// <summary>
    /// Процедура
    /// </summary>
    [SchemaAttribute(IndexType.Reference, 2)]
    public Procedure Procedure { get; set; }

    /// <summary>
    /// Участник торговой процедуры
    /// </summary> 
    [SchemaAttribute(IndexType.Reference, 3)]
    public Participant Participant { get; set; }

    /// <summary>
    /// Дата создания
    /// </summary>
    [SchemaAttribute(IndexType.Default, 4)]
    public DateTime DateCreated { get; set; }

    /// <summary>
    /// Сумма сопровождения торгов
    /// </summary>
    [SchemaAttribute(IndexType.Default, 5)]
    public decimal TradeMaintenanceSum { get; set; }

    /// <summary>
    /// Последняя дата подачи заявки на предоставления кредита
    /// </summary>
    [SchemaAttribute(IndexType.Default, 6)]
    public DateTime LastApplicationDate { get; set; }

    /// <summary>
    /// Сумма кредита
    /// </summary>
    [SchemaAttribute(IndexType.Default, 7)]
    public decimal CreditSum { get; set; }

    /// <summary>
    /// Срок кредита
    /// </summary>
    [SchemaAttribute(IndexType.Default, 8)]
    public DateTime? CreditDeadline { get; set; }

    /// <summary>
    /// Файлы
    /// </summary>
    public ChildList CreditRequestFiles { get; }

    /// <summary>
    /// File adding is always allowed, whatever the request's status.
    /// </summary>
    public bool FileAddingAllowed => true;

    /// <summary>
    /// Статус
    /// </summary>
    [SchemaAttribute(IndexType.Reference, 9)]
    public CreditRequestStatus CreditRequestStatus { get; set; }

    /// <summary>
    /// Участник торговой процедуры
    /// </summary>
    [SchemaAttribute(IndexType.Reference, 10)]
    public LotParticipant LotParticipant { get; set; }

    /// <summary>
    /// Подпись и сертификат
    /// </summary> 
    [SchemaAttribute(IndexType.Default, 12)]
    public byte[] Signature { get; set; }


    /// <summary>
    /// Предложения
    /// </summary>
    public ChildList Offers { get; } = new ChildList(typeof(CreditOffer), "CreditRequest", null);


    /// <summary>
    /// Заявки на кредит
    /// </summary>
    public ChildList Credits { get; }
    #region CreditContractIn

    /// <summary>
    /// Подписант для рассмотрения проекта кредитного контракта
    /// </summary>
    [SchemaAttribute(IndexType.Default, 36)]
    public string CreditContractSigner { get; set; }

    /// <summary>
    /// Должность подписанта для рассмотрения проекта кредитного контракта
    /// </summary>
    [SchemaAttribute(IndexType.Reference, 37)]
    public CreditContractSignerPost CreditContractSignerPost { get; set; }

    /// <summary>
    /// Последнее  введенной должности для рассмотрения проекта кредитного контракта
    /// </summary>
    [SchemaAttribute(IndexType.Default, 37)]
    public string CreditContractSignerPostName { get; set; }

    /// <summary>
    /// Документ, на основании которого действует подписант для рассмотрения проекта кредитного контракта (если председатель комиссии действуетна основании доверенности, прописать «Доверенность  №  xx.xxx.xxx–  ХХ от хх.хх.хххх–  .  )
    /// </summary>
    [SchemaAttribute(IndexType.Default, 39)]
    public string CreditContractSignerAuthorityDocument { get; set; }

    #endregion CreditContractIn

    /// <summary>
    /// Промокод
    /// </summary>
    [SchemaAttribute(IndexType.Default, 22)]
    public string PromotionCode { get; set; }


    /// <summary>
    /// Заявки торгов
    /// </summary>
    public ChildList Actions { get; }


    /// <summary>
    /// Выписанный кредит
    /// </summary>
    public Credit Credit { get; set; }


    /// <summary>
    /// Принятая оферта
    /// </summary>
    public CreditOffer AcceptedOffer { get; }

    /// <summary>
    /// Уведомления
    /// </summary>
    public ChildList Notifications { get; }
    #endregion Collections
  }
}
