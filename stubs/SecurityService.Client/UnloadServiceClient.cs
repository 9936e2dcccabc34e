// Stand-in for the WCF client of the platform's unload service
// (SecurityService.Client.UnloadServiceReference.UnloadServiceClient). The service itself cannot
// be had: the client keeps every request in memory and answers each with the name of the archive
// the request describes.
using System;
using System.Collections.Generic;
using System.Linq;
using SecurityService.Contract;

namespace SecurityService.Client.UnloadServiceReference
{
    public class UnloadServiceClient : IDisposable
    {
        /// <summary>A request sent to the service.</summary>
        public class UnloadRequest
        {
            public string Operation { get; set; }
            public int[] Ids { get; set; }
            public int UserId { get; set; }
            public ZipInfo ZipInfo { get; set; }
            public EntireDocumentModel[] Models { get; set; }
            public string Link { get; set; }
        }

        private static readonly List<UnloadRequest> _requests = new List<UnloadRequest>();

        /// <summary>Every request sent so far, oldest first.</summary>
        public static IList<UnloadRequest> Requests
        {
            get { lock (_requests) return _requests.ToArray(); }
        }

        private static string Send(UnloadRequest request)
        {
            lock (_requests)
            {
                request.Link = string.Format("{0}_{1}_{2}.zip", request.Operation, request.UserId,
                    string.Join("-", (request.Ids ?? new int[0]).Select(id => id.ToString()).ToArray()));
                _requests.Add(request);
                return request.Link;
            }
        }

        private static string Send(string operation, int[] ids, int userId)
        {
            return Send(new UnloadRequest { Operation = operation, Ids = ids, UserId = userId });
        }

        public string UnloadEntirePurchasesById(int[] ids, ZipInfo zipInfo)
        {
            return Send(new UnloadRequest { Operation = "EntirePurchases", Ids = ids, UserId = zipInfo.UserId, ZipInfo = zipInfo });
        }

        public string UnloadEntirePurchasesByModel(EntireDocumentModel[] models, ZipInfo zipInfo)
        {
            return Send(new UnloadRequest { Operation = "EntirePurchases", Ids = models.Select(m => m.EntireId).ToArray(), UserId = zipInfo.UserId, ZipInfo = zipInfo, Models = models });
        }

        public string UnloadporPurchasePart162(int[] ids, int userId) { return Send("PurchasePart162", ids, userId); }
        public string UnloadporPurchasePart162WithoutHistory(int[] ids, int userId) { return Send("PurchasePart162WithoutHistory", ids, userId); }
        public string UnloadReductionDocuments(int[] ids, int userId) { return Send("ReductionDocuments", ids, userId); }
        public string UnloadFirstProtocolDocuments(int[] ids, int userId) { return Send("FirstProtocolDocuments", ids, userId); }
        public string UnloadSingleProtocolDocuments(int[] ids, int userId) { return Send("SingleProtocolDocuments", ids, userId); }
        public string UnloadSecondProtocolDocuments(int[] ids, int userId) { return Send("SecondProtocolDocuments", ids, userId); }
        public string UnloadRequestForClarificationDocuments(int[] ids, int userId) { return Send("RequestForClarificationDocuments", ids, userId); }

        /// <summary>
        /// Disposing does nothing in this stub, unlike a WCF client built on ClientBase, whose
        /// Dispose closes its channel to the service.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
