using ORM.Engine;

namespace Order.Common
{
	public partial class Participant
	{
		/// <summary>The participant that acts for this one in credit protocols: the one set, else itself.</summary>
		public Participant Stakeholder
		{
			get { return GetValue<Participant>("Stakeholder") ?? this; }
			set { SetValue("Stakeholder", value); }
		}

		/// <summary>Attaches the participant to the unit of work and returns it.</summary>
		public Participant GetParticipant(ObjectContext context)
		{
			context.Attach(this);
			return this;
		}

		/// <summary>The participant's legal entity data.</summary>
		public ParticipantEntity Entity
		{
			get { return new ParticipantEntity(this); }
		}
	}

	/// <summary>The legal entity data of a participant, read from its attributes.</summary>
	public class ParticipantEntity
	{
		private readonly Participant _participant;

		public ParticipantEntity(Participant participant)
		{
			_participant = participant;
		}

		/// <summary>The accounting type of the entity (Value is null when none is set).</summary>
		public ParticipantEntityValue AccountingType
		{
			get { return new ParticipantEntityValue(_participant.GetValue("AccountingType")); }
		}
	}

	/// <summary>A stored attribute value of a participant's entity.</summary>
	public class ParticipantEntityValue
	{
		public ParticipantEntityValue(object value)
		{
			Value = value;
		}

		public object Value { get; private set; }
	}
}
