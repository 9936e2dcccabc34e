using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// The credit protocol of a request with one credit organisation: its entries in order, the moderation of the
    /// entries by the organisation's hierarchy.
    /// </summary>
    [CommonTableName(SelectTableName = "Order_CreditProtocol")]
    public partial class CreditProtocol
    {
        public CreditProtocol()
        {
            CreationTime = DateTime.Now;
        }

        /// <summary>A protocol created within the object context: it is attached to it.</summary>
        public CreditProtocol(object context) : this()
        {
            ((dynamic)context).Attach(this);
        }

        /// <summary>When the protocol was made; its history is listed newest first by it.</summary>
        public DateTime CreationTime { get; set; }

        public Procedure Procedure { get; set; }

        /// <summary>False once a newer protocol of the request replaced this one.</summary>
        public bool IsActual { get; set; }

        /// <summary>The participant whose request the protocol is about.</summary>
        public Participant Participant { get; set; }

        /// <summary>The offer the protocol is about.</summary>
        public CreditOffer Offer
        {
            get { return CreditOffer; }
        }

        /// <summary>The paths that the list of protocols loads.</summary>
        public static PathsCollection AllBaseAttributesForList
        {
            get { return new PathsCollection("ID", "CreditRequest", "CreditOrganization", "CreditOffer", "Procedure", "Participant", "IsActual"); }
        }

        /// <summary>The latest entry of the protocol, or null.</summary>
        public CreditProtocolEntry LastEntry
        {
            get { return Entries().LastOrDefault(); }
        }

        /// <summary>The latest entry that passed the moderation of the hierarchy, or null.</summary>
        public CreditProtocolEntry LastHierarchyEntry
        {
            get { return Entries().LastOrDefault(e => e.IsControlPassed); }
        }

        private IEnumerable<CreditProtocolEntry> Entries()
        {
            return SearchByAttributes<CreditProtocolEntry>(new Hashtable { { "CreditProtocol", this } })
                .OrderBy(e => e.EntryTime).ThenBy(e => e.ObjectID);
        }
    }

    /// <summary>A message of the protocol: who sent it about which request, and the result of its evaluation.</summary>
    public partial class CreditProtocolEntry
    {
        public CreditProtocolEntry()
        {
        }

        /// <summary>An entry created within the object context: it is attached to it.</summary>
        public CreditProtocolEntry(object context)
        {
            ((dynamic)context).Attach(this);
        }

        public CreditRequest CreditRequest { get; set; }
        public DateTime EntryTime { get; set; }
        public string MessageText { get; set; }
        public string MessageTheme { get; set; }

        /// <summary>The entry revokes the request.</summary>
        public bool IsRevokeProtocol { get; set; }

        /// <summary>The offer of the entry was accepted by the organisation.</summary>
        public bool EvaluationResult { get; set; }

        /// <summary>The entry passed the moderation of the organisation's hierarchy.</summary>
        public bool IsControlPassed { get; set; }

        /// <summary>The offer the entry confirmed, if any.</summary>
        public CreditOffer ConfirmedOffer { get; set; }

        public DateTime Created { get; set; }
        public int MessageNo { get; set; }
        public int Initiator { get; set; }

        /// <summary>The moderation entries about this protocol entry.</summary>
        public IEnumerable<CreditRequestModerationEntry> ModerationEntries
        {
            get
            {
                return SearchByAttributes<CreditRequestModerationEntry>(new Hashtable { { "CreditProtocolEntry", this } });
            }
        }

        /// <summary>
        /// Confirms the entry with the offer: the entry keeps the offer, the protocol refers to it and the offer to
        /// the entry (through which its request finds the protocol); the request's promotion codes of the offer's
        /// credit organisation are activated in the protocol.
        /// </summary>
        public void ConfirmEntry(CreditOffer creditOffer)
        {
            ConfirmedOffer = creditOffer;
            if (CreditProtocol != null && creditOffer != null)
            {
                CreditProtocol.CreditOffer = creditOffer;
                CreditPromotionCode.Activate(creditOffer, CreditProtocol);
            }
            if (creditOffer != null)
                creditOffer.CreditProtocolEntry = this;
        }
    }

    public partial class CreditProtocolInitiator
    {
        /// <summary>The bank is the credit organisation.</summary>
        public static CreditProtocolInitiator Банк
        {
            get { return Кредитная_организация; }
        }
    }

    /// <summary>A member of the organisation's hierarchy moderating an entry of the protocol.</summary>
    [Serializable]
    public class CreditRequestModerationEntry : BaseObject
    {
        public CreditRequestModerationEntry()
        {
        }

        public CreditRequestModerationEntry(object context)
        {
            ((dynamic)context).Attach(this);
        }

        public int ID { get; set; }
        public bool IsActual { get; set; }
        public CreditProtocolEntry CreditProtocolEntry { get; set; }

        /// <summary>The moderation is the stakeholder's own rating.</summary>
        public bool StakeholderRate { get; set; }

        public bool IsRevoke { get; set; }
        public CreditModerationResult CreditModerationResult { get; set; }
    }

    /// <summary>The result of a moderation: accepted or rejected, with the terms of the offer it was given on.</summary>
    [Serializable]
    public class CreditModerationResult : BaseObject
    {
        public CreditModerationResult()
        {
        }

        public CreditModerationResult(object context)
        {
            ((dynamic)context).Attach(this);
        }

        public int ID { get; set; }
        public bool IsActual { get; set; }
        public CreditModerationOption CreditModerationOption { get; set; }
        public decimal TradeMaitenanceSum { get; set; }
        public string CreditOfferConditionText { get; set; }
        public DateTime? CreditDeadLine { get; set; }
        public decimal? Rate { get; set; }
        public DateTime? ReleaseDate { get; set; }
        public bool HasImpactOnPurchase { get; set; }
    }

    /// <summary>An option of moderation (a stored row by name).</summary>
    [Serializable]
    public class CreditModerationOption : BaseObject
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    public static class CreditModerationOptions
    {
        public static CreditModerationOption Accepted()
        {
            return ByName("Accepted");
        }

        public static CreditModerationOption Rejected()
        {
            return ByName("Rejected");
        }

        private static CreditModerationOption ByName(string name)
        {
            var option = BaseObject.LoadObject<CreditModerationOption>("Name", name);
            if (option == null)
                throw new KeyNotFoundException("CreditModerationOption '" + name + "' is not stored");
            return option;
        }
    }
}

namespace Order.Common
{
    /// <summary>The stage of the order (the lot's trade) a protocol belongs to.</summary>
    public enum OrderStatus
    {
        Active,
        FinishLotPart
    }

    public partial class CreditProtocol
    {
        /// <summary>The stage of the lot's trade the protocol was drawn up at.</summary>
        public OrderStatus OrderStatus { get; set; }
    }
}
