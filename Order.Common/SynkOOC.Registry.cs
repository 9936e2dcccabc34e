namespace Order.Common
{
  using System;
  using System.Linq;
  using System.Xml;
  using ORM.Engine;

  /// <summary>
  /// Error texts of the registry exchange.
  /// </summary>
  public static class OrderErrorStrings
  {
    public const string OIS_WrongXML = "Файл не содержит информационного сообщения (элемент Message не найден)";
  }

  /// <summary>
  /// Codes of the registry's state organisations.
  /// </summary>
  public static class STATE_REGN
  {
    /// <summary>
    /// The code of the registry's inner reference-book office, the sender of the action reasons.
    /// </summary>
    public const string INNER_ORGN_CODE_SPRAV = "SPRAV";
  }

  /// <summary>
  /// The sender of a registry message: the organisation code and its office code.
  /// </summary>
  [Serializable]
  public class Sender
  {
    public Sender(string orgnCode)
    {
      orgn_code = orgnCode;
    }

    public string orgn_code;

    public string office_code;
  }

  /// <summary>
  /// Parameters of actions on contracts sent to the registry.
  /// </summary>
  public static class ContractActionParams
  {
    /// <summary>
    /// The action reason for a reason code of an index identifier (its seventh part): the stored
    /// reason whose ID is the code. A contract given narrows nothing more; the sender says whose
    /// code it is and is not needed for the lookup. Null when the code is not a number or no
    /// reason has it.
    /// </summary>
    public static SynkActionReason GetActionReason(Contract contract, string reasonCode, Sender sender)
    {
      byte id;
      if (!byte.TryParse(reasonCode, out id))
        return null;
      return BaseObject.LoadObject<SynkActionReason>(id);
    }
  }

  /// <summary>
  /// Processing of the registry's answers.
  /// </summary>
  public static class OrderSynkHelper
  {
    /// <summary>
    /// Writes the message's index into the answer: Service/IndexID and Service/IndexNum of each
    /// message, the message type ("Active" for a new object) and the action reason's ID when the
    /// answer has those elements. Returns the same document.
    /// </summary>
    public static XmlDocument IndexIDSynkProcessing(XmlDocument answer, string indexId, SynkMessageType messageType, SynkActionReason actionReason, int? indexNum)
    {
      foreach (XmlNode service in answer.SelectNodes("//Synk/Message/Service"))
      {
        SetText(service.SelectSingleNode("IndexID"), indexId);
        if (indexNum != null)
          SetText(service.SelectSingleNode("IndexNum"), indexNum.ToString());
        if (actionReason != null)
          SetText(service.SelectSingleNode("ActionReason"), actionReason.ID.ToString());
      }
      if (messageType != null)
        SetText(answer.SelectSingleNode("//MessageType"), messageType == SynkMessageType.New ? "Active" : messageType.ToString());
      return answer;
    }

    private static void SetText(XmlNode node, string text)
    {
      if (node != null)
        node.InnerText = text;
    }
  }
}
