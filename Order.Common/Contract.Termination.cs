using System;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    public partial class Contract
    {
        /// <summary>
        /// The contract's entry in the queue of notices about planned procedures (made on first use).
        /// </summary>
        public ContractSendQueueRecord SendQueueRecord
        {
            get
            {
                return LoadObject<ContractSendQueueRecord>("Contract", this)
                    ?? new ContractSendQueueRecord { Contract = this, InQueue = true };
            }
        }

        /// <summary>
        /// A new (unsaved) event of the contract: a notification object of the event's type with the text.
        /// </summary>
        public NotificationObject AddContractEvent(ContractEventType eventType, string text)
        {
            return new NotificationObject
            {
                Contract = this,
                Type = (int)eventType,
                Comment = text,
                CreateDate = DateTime.Now,
                StartDate = DateTime.Now
            };
        }
    }

    /// <summary>
    /// A contract's place in the queue of notices about planned procedures for the coming period.
    /// </summary>
    [Serializable]
    public class ContractSendQueueRecord : BaseObject
    {
        public int ID { get; set; }

        public Contract Contract { get; set; }

        /// <summary>The contract still receives the notices.</summary>
        public bool InQueue { get; set; }

        /// <summary>Takes the contract out of the queue and saves the record.</summary>
        public void RemoveFromQueueAndSave()
        {
            InQueue = false;
            Save();
        }
    }
}
