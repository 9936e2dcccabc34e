/*
 * Defines serializable commands that send a set of document ids and a user id to an unload service
 * and return its string reply. A shared abstract base fills Ids, UserId and
 * IncludeReferencedDocuments at construction, falling back to the current user's record when an
 * optional argument is null. Each subclass only chooses which service method gets Ids and UserId.
 * A new UnloadServiceClient is created per Execute call and disposed afterwards. Only the contract
 * command can switch to GetResult, which loads the documents, adds their referenced project
 * documents, and sends them as models with a ZipInfo describing the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;
using SecurityService.Client;
using SecurityService.Client.UnloadServiceReference;
using SecurityService.Contract;

namespace Order.Common.Commands
{
  public static class UnloadServiceCommands
  {
    #region Unload from 16.3.2 RKI

    /// <summary>
    /// Holds only plain values (ids, user id, flag), so a command can be serialized and executed
    /// later; the service client is never stored on the instance.
    /// </summary>
    [Serializable]
    public abstract class UnloadServiceCommandBase : ICommand
    {
      /// <summary>
      /// Returns the service's reply for Ids and UserId. Subclasses send only these two values; the
      /// contract unload, with IncludeReferencedDocuments set, asks for the documents with their
      /// referenced ones instead (GetResult).
      /// </summary>
      protected abstract string CallServiceMethod(UnloadServiceClient client);

      public int[] Ids { get; set; }

      public bool? IncludeReferencedDocuments { get; set; }

      public int UserId { get; set; }

      /// <summary>
      /// Wraps the single id in a one-element array, so new X(5) behaves exactly like new X(new[] {
      /// 5 }).
      /// </summary>
      public UnloadServiceCommandBase(int id, int? userId = null, bool? includeReferencedDocuments = null)
        : this(new[] { id }, userId, includeReferencedDocuments)
      {
      }

      public UnloadServiceCommandBase(int[] ids, int? userId = null, bool? includeReferencedDocuments = null)
      {
        // Runs even when userId and includeReferencedDocuments are both supplied, so constructing
        // any command needs a resolvable current user.
        var user = Security.SecurityProvider.Provider.GetUser(CurrentUser.Get().Id);

        UserId = userId ?? user.Id;
        Ids = ids;
        // When includeReferencedDocuments is null, this reads Unload_WithReferenceDocuments
        // straight off the current user. GetResult and CreateZipInfo read the setting from
        // CommonSettings instead.
        IncludeReferencedDocuments = includeReferencedDocuments ?? user.Unload_WithReferenceDocuments;
      }

      public object Execute()
      {
        // The using block disposes the client once CallServiceMethod returns or throws, so each
        // Execute opens its own connection.
        using (var client = new UnloadServiceClient())
        {
          return CallServiceMethod(client);
        }
      }

      /// <summary>
      /// Describes the user identified by UserId, who may differ from the current user.
      /// IncludeReference comes from that user's CommonSettings, not from
      /// IncludeReferencedDocuments, and PurchaseNumber is always left null.
      /// </summary>
      protected ZipInfo CreateZipInfo()
      {
        var user = Security.SecurityProvider.Provider.GetUser(UserId);

        return new ZipInfo
        {
          UserId = UserId,
          UserFullName = user.FullName,
          PurchaseNumber = null,
          IncludeReference = user.CommonSettings.Unload_WithReferenceDocuments
        };
      }

      /// <summary>
      /// The contract unload calls it when IncludeReferencedDocuments is set. When
      /// IncludeReferencedDocuments is null, the current user's setting decides whether referenced
      /// documents are expanded.
      /// </summary>
      protected string GetResult(UnloadServiceClient client)
      {
        // The flag is normally already filled by the constructor. The CurrentUser fallback only
        // applies if null was assigned to the property afterwards.
        if (IncludeReferencedDocuments ?? CurrentUser.Get().CommonSettings.Unload_WithReferenceDocuments)
        {
          var docs = new List<EntireDocumentModel>();

          foreach (var id in Ids)
          {
            // Loads one document per id. The list order follows Ids, with each document placed
            // before its referenced ones.
            var ent = Entire.Get(x => x.Where(o => o.EntireId == id));

            // For Ids [7], where document 7 has ProjectDocuments with RefId 3 and 4, the list
            // becomes [7, 3, 4]. Without ProjectDocuments it is just [7].
            if (ent.ProjectDocuments != null)
            {
              docs.Add(ent);
              var refIds = ent.ProjectDocuments.Select(x => x.RefId).ToArray();
              // The list is not de-duplicated: a document referenced from two ids, or an id
              // repeated in Ids, is added once per occurrence.
              docs.AddRange(Entire.Get(x => x.WhereIn(o => o.EntireId, refIds)));
            }
            else
              docs.Add(ent);
          }

          return client.UnloadEntirePurchasesByModel(docs.ToArray(), CreateZipInfo());
        }

        // Reached when the resolved flag is false. The raw ids are sent and the service loads the
        // documents itself.
        return client.UnloadEntirePurchasesById(Ids, CreateZipInfo());
      }
    }

    /// <summary>
    /// Выгрузка контракта (16.3.2 РКИ)
    /// </summary>
    [Serializable]
    public class GetLinkToZipContractDocuments : UnloadServiceCommandBase
    {
      public GetLinkToZipContractDocuments(int id, int? userId = null, bool? includeReferencedDocuments = null)
        : base(id, userId, includeReferencedDocuments)
      {
      }

      public GetLinkToZipContractDocuments(int[] ids, int? userId = null, bool? includeReferencedDocuments = null)
        : base(ids, userId, includeReferencedDocuments)
      {
      }

      protected override string CallServiceMethod(UnloadServiceClient client)
      {
        // A null or false flag takes the plain id-based call, and only an explicit true builds
        // models through GetResult.
        if (IncludeReferencedDocuments == true)
          return GetResult(client);
        return client.UnloadporPurchasePart162(Ids, UserId);
      }
    }

    /// <summary>
    /// Выгрузка контракта без истории (16.3.2 РКИ)
    /// </summary>
    [Serializable]
    public class GetLinkToZipContractDocumentsWithoutHistory : UnloadServiceCommandBase
    {
      public GetLinkToZipContractDocumentsWithoutHistory(int id, int? userId = null, bool? includeReferencedDocuments = null)
        : base(id, userId, includeReferencedDocuments)
      {
      }

      public GetLinkToZipContractDocumentsWithoutHistory(int[] ids, int? userId = null, bool? includeReferencedDocuments = null)
        : base(ids, userId, includeReferencedDocuments)
      {
      }

      /// <summary>
      /// Ignores IncludeReferencedDocuments; the id-based call is made whatever the flag holds.
      /// </summary>
      protected override string CallServiceMethod(UnloadServiceClient client)
      {
        return client.UnloadporPurchasePart162WithoutHistory(Ids, UserId);
      }
    }

    /// <summary>
    /// Выгрузка уменьшения НМЦК
    /// </summary>
    [Serializable]
    public class GetLinkToZipReductionDocuments : UnloadServiceCommandBase
    {
      public GetLinkToZipReductionDocuments(int id, int? userId = null, bool? includeReferencedDocuments = null)
        : base(id, userId, includeReferencedDocuments)
      {
      }

      public GetLinkToZipReductionDocuments(int[] ids, int? userId = null, bool? includeReferencedDocuments = null)
        : base(ids, userId, includeReferencedDocuments)
      {
      }

      /// <summary>
      /// Like every command below, the flag and ZipInfo are not used here; only Ids and UserId
      /// reach the service.
      /// </summary>
      protected override string CallServiceMethod(UnloadServiceClient client)
      {
        return client.UnloadReductionDocuments(Ids, UserId);
      }
    }

    /// <summary>
    /// Выгрузка проекта первого протокола
    /// </summary>
    [Serializable]
    public class GetLinkToZipFirstProtocolDocuments : UnloadServiceCommandBase
    {
      public GetLinkToZipFirstProtocolDocuments(int id, int? userId = null, bool? includeReferencedDocuments = null)
        : base(id, userId, includeReferencedDocuments)
      {
      }

      public GetLinkToZipFirstProtocolDocuments(int[] ids, int? userId = null, bool? includeReferencedDocuments = null)
        : base(ids, userId, includeReferencedDocuments)
      {
      }

      protected override string CallServiceMethod(UnloadServiceClient client)
      {
        return client.UnloadFirstProtocolDocuments(Ids, UserId);
      }
    }

    /// <summary>
    /// Выгрузка протокола закупки у единственного поставщика
    /// </summary>
    [Serializable]
    public class GetLinkToZipSingleProtocolDocuments : UnloadServiceCommandBase
    {
      public GetLinkToZipSingleProtocolDocuments(int id, int? userId = null, bool? includeReferencedDocuments = null)
        : base(id, userId, includeReferencedDocuments)
      {
      }

      public GetLinkToZipSingleProtocolDocuments(int[] ids, int? userId = null, bool? includeReferencedDocuments = null)
        : base(ids, userId, includeReferencedDocuments)
      {
      }

      protected override string CallServiceMethod(UnloadServiceClient client)
      {
        return client.UnloadSingleProtocolDocuments(Ids, UserId);
      }
    }

    /// <summary>
    /// Выгрузка проекта второго протокола
    /// </summary>
    [Serializable]
    public class GetLinkToZipSecondProtocolDocuments : UnloadServiceCommandBase
    {
      public GetLinkToZipSecondProtocolDocuments(int id, int? userId = null, bool? includeReferencedDocuments = null)
        : base(id, userId, includeReferencedDocuments)
      {
      }

      public GetLinkToZipSecondProtocolDocuments(int[] ids, int? userId = null, bool? includeReferencedDocuments = null)
        : base(ids, userId, includeReferencedDocuments)
      {
      }

      protected override string CallServiceMethod(UnloadServiceClient client)
      {
        return client.UnloadSecondProtocolDocuments(Ids, UserId);
      }
    }

    /// <summary>
    /// Выгрузка запроса на разъяснение извещения и документации о закупке
    /// </summary>
    [Serializable]
    public class GetLinkToZipRequestForClarificationDocuments : UnloadServiceCommandBase
    {
      public GetLinkToZipRequestForClarificationDocuments(int id, int? userId = null, bool? includeReferencedDocuments = null)
        : base(id, userId, includeReferencedDocuments)
      {
      }

      public GetLinkToZipRequestForClarificationDocuments(int[] ids, int? userId = null, bool? includeReferencedDocuments = null)
        : base(ids, userId, includeReferencedDocuments)
      {
      }

      protected override string CallServiceMethod(UnloadServiceClient client)
      {
        // The returned string is passed through Execute unchanged as its object result.
        return client.UnloadRequestForClarificationDocuments(Ids, UserId);
      }
    }

    #endregion
  }
}
