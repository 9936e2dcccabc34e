using System;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// An action on a request to agree a contract: the request it belongs to, when it was published, the table row
    /// that raised it (register), and whether it may be rolled back.
    /// </summary>
    [Serializable]
    public class ContractAgreementRequestAction : BaseObject
    {
        /// <summary>The ID of the table of these actions (as the register names it).</summary>
        public const int TableID = Constants.ContractAgreementRequestAction.TableID;

        /// <summary>The stored action with the ID, or a new one holding that ID.</summary>
        public static ContractAgreementRequestAction New(int id)
        {
            return LoadObject<ContractAgreementRequestAction>(id) ?? new ContractAgreementRequestAction { ID = id };
        }

        public int ID { get; set; }

        public DateTime? DatePublish { get; set; }

        public int RegistratorIdColumn { get; set; }

        public bool IsAllowRollback { get; set; }

        /// <summary>The request this action belongs to.</summary>
        public ContractAgreementRequestLink ContractAgreementRequest
        {
            get { return new ContractAgreementRequestLink(this); }
        }
    }

    /// <summary>The link from an action to its agreement request.</summary>
    public class ContractAgreementRequestLink
    {
        private readonly ContractAgreementRequestAction _action;

        public ContractAgreementRequestLink(ContractAgreementRequestAction action)
        {
            _action = action;
        }

        /// <summary>A fetcher over the stored requests of the action.</summary>
        public Fetcher<ContractAgreementRequest> Fetcher
        {
            get { return new Fetcher<ContractAgreementRequest>().Where(r => r.Action, _action); }
        }

        /// <summary>The action's request (the first stored one), or null.</summary>
        public ContractAgreementRequest ContractAgreementRequest
        {
            get { return Fetcher.FetchOne(); }
        }
    }

    /// <summary>A request to agree a contract.</summary>
    [Serializable]
    public class ContractAgreementRequest : BaseObject
    {
        public int ID { get; set; }

        public ContractAgreementRequestAction Action { get; set; }

        public Contract Contract { get; set; }
    }
}
