using ORM.Engine;

namespace Order.Common
{
    public partial class Procedure
    {
        /// <summary>The organiser of the procedure.</summary>
        public Participant Organizer
        {
            get { return GetValue<Participant>("Organizer"); }
            set { SetValue("Organizer", value); }
        }

        /// <summary>
        /// The condition on the credit protocols of the procedure's requests that a participant of the rule
        /// level may see: those of participants at that level or above.
        /// </summary>
        public string BuildRestrictions(int ruleLevel)
        {
            return "{CreditRequest.Offers.CreditProtocolEntry.CreditProtocol.Participant.RuleLevel}>=" + ruleLevel;
        }
    }
}
