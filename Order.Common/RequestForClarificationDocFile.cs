/*
 * Extends DocumentFile with three settable links to RequestForClarificationDoc records: Request,
 * RequestOperator and Answer.
 */
using Order.Common;
using OrderCommon.Helpers;
using ORM.Engine;
using Rts;
using Rts.Tender.RestApiService.Models;
using System;
using System.Security.Cryptography.X509Certificates;
namespace Order.Common
{
    /// <summary>
    /// Marked serializable, like RegistratorHistory and SparePart.
    /// </summary>
    [Serializable]
    public class RequestForClarificationDocFile : DocumentFile
    {
        public RequestForClarificationDoc Request { get; set; }

        public RequestForClarificationDoc RequestOperator { get; set; }

        public RequestForClarificationDoc Answer { get; set; }
	}
}
