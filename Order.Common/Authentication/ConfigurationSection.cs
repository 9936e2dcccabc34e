using System;

namespace Order.Common.Authentication
{
  /// <summary>
  /// Who the session works for and how payments are processed for it.
  /// </summary>
  [Serializable]
  public class ConfigurationSection
  {
    public int ParticipantId { get; private set; }

    public PaymentProcessType PaymentProcessType { get; private set; }

    /// <summary>The payer the session acts for when it is not the participant itself; null otherwise.</summary>
    public object Payer { get; private set; }

    public static ConfigurationSection Generate(int participantId, int paymentProcessType, object payer)
    {
      return new ConfigurationSection
      {
        ParticipantId = participantId,
        PaymentProcessType = (PaymentProcessType)paymentProcessType,
        Payer = payer,
      };
    }
  }

  /// <summary>How the participant's payments are processed.</summary>
  public enum PaymentProcessType
  {
    /// <summary>The participant pays itself.</summary>
    UseByParticipant = 1,
  }
}
