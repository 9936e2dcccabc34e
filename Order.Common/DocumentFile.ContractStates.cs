using System;
using System.Collections;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    // When a contract document was published in each state of the contract.
    public partial class DocumentFile
    {
        /// <summary>The latest publication of the document in the state (an empty one, without a date, when there is none).</summary>
        public DocumentStatePublication ByContractState(ContractState state)
        {
            return SearchByAttributes<DocumentStatePublication>(new Hashtable { { "DocumentFile", this } })
                              .Where(p => state != null && p.ContractState != null && p.ContractState.ID == state.ID)
                              .OrderByDescending(p => p.PublicationDate)
                              .FirstOrDefault()
                   ?? new DocumentStatePublication { DocumentFile = this, ContractState = state };
        }

        /// <summary>The same for the contract's current state.</summary>
        public DocumentStatePublication ByContractStates(ContractState state)
        {
            return ByContractState(state);
        }
    }

    /// <summary>A publication of a contract document in a contract state.</summary>
    [Serializable]
    public class DocumentStatePublication : BaseObject
    {
        public int ID { get; set; }

        public DocumentFile DocumentFile { get; set; }

        public ContractState ContractState { get; set; }

        public DateTime PublicationDate { get; set; }

        /// <summary>The publication date of the project in the state; null when it was not published.</summary>
        public DateTime? ProjectStatePublicationDate
        {
            get { return IsNew ? (DateTime?)null : PublicationDate; }
        }
    }
}
