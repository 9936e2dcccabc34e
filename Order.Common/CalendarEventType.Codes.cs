/*
 * Names the calendar event kinds that the event logic works with. Each static property passes
 * ByCode a literal equal to its own name, and ByCode loads the stored kind with that Code. Every
 * read is therefore a fresh lookup through LoadObject, and the class keeps no field of its own. A
 * property gives null when no stored kind has that code, which is why the complaint kind lists in
 * CalendarEvent drop nulls through Existing.
 */
using System;
using ORM.Engine;
namespace Order.Common {

  /// <summary>
  /// Kinds of calendar event named by code: each property reads the stored kind whose Code is the
  /// property name (the name is the code the event logic compares with, e.g. "ReplyToRequest").
  /// </summary>
  public partial class CalendarEventType {
    /// <summary>
    /// Code of the kind, unique among the stored kinds.
    /// </summary>
    public string Code { get; set; }

    public static CalendarEventType ClarificationConsider { get { return ByCode("ClarificationConsider"); } }
    /// <summary>
    /// ComplaintExecution and ComplaintCanceled make up the complaint event kinds in CalendarEvent,
    /// and ComplaintCancel is the only bundle kind that IsBundleComplaintCancelEvent checks.
    /// </summary>
    public static CalendarEventType ComplaintCancel { get { return ByCode("ComplaintCancel"); } }
    public static CalendarEventType ComplaintCanceled { get { return ByCode("ComplaintCanceled"); } }
    public static CalendarEventType ComplaintExecution { get { return ByCode("ComplaintExecution"); } }
    public static CalendarEventType ConsiderLotPartFirst { get { return ByCode("ConsiderLotPartFirst"); } }
    /// <summary>
    /// PassedLotParticipantAuctionEventCreation looks for events of this kind to tell whether the
    /// participants' consideration events already exist.
    /// </summary>
    public static CalendarEventType ConsiderLotParticipant { get { return ByCode("ConsiderLotParticipant"); } }
    public static CalendarEventType ConsiderLotParticipantFirst { get { return ByCode("ConsiderLotParticipantFirst"); } }
    public static CalendarEventType ContractBlocked { get { return ByCode("ContractBlocked"); } }
    /// <summary>
    /// AddCancelledDocCalendarEvents creates events of this kind sixty seconds after the contract's
    /// last cancel file, and events of ReductionCancelContractFile at the last cancel date.
    /// </summary>
    public static CalendarEventType ContractCancelFile { get { return ByCode("ContractCancelFile"); } }
    public static CalendarEventType ContractProjectConsider { get { return ByCode("ContractProjectConsider"); } }
    public static CalendarEventType EndProlongationOfPublicationProtocolDate { get { return ByCode("EndProlongationOfPublicationProtocolDate"); } }
    public static CalendarEventType NotSignedContract { get { return ByCode("NotSignedContract"); } }
    public static CalendarEventType ProcedureInArchive { get { return ByCode("ProcedureInArchive"); } }
    public static CalendarEventType ProtocolExpired { get { return ByCode("ProtocolExpired"); } }
    public static CalendarEventType QueryProtocolPublished { get { return ByCode("QueryProtocolPublished"); } }
    public static CalendarEventType ReductionCancelContractFile { get { return ByCode("ReductionCancelContractFile"); } }
    public static CalendarEventType ReductionCancelContractPublished { get { return ByCode("ReductionCancelContractPublished"); } }
    public static CalendarEventType ReductionImportedFromOos { get { return ByCode("ReductionImportedFromOos"); } }
    public static CalendarEventType RedutionRestored { get { return ByCode("RedutionRestored"); } }
    public static CalendarEventType RedutionUnblocked { get { return ByCode("RedutionUnblocked"); } }
    public static CalendarEventType ReplyToRequest { get { return ByCode("ReplyToRequest"); } }
    public static CalendarEventType ResultProtocolPublished { get { return ByCode("ResultProtocolPublished"); } }
    public static CalendarEventType ResultirovanieRe { get { return ByCode("ResultirovanieRe"); } }
    public static CalendarEventType ReviewingContractProject { get { return ByCode("ReviewingContractProject"); } }
    public static CalendarEventType SignedContract { get { return ByCode("SignedContract"); } }
    public static CalendarEventType SingleProtocolPublished { get { return ByCode("SingleProtocolPublished"); } }
    public static CalendarEventType TradeProtocolPublished { get { return ByCode("TradeProtocolPublished"); } }
    /// <summary>
    /// This name and its code begin with the Cyrillic letter С, not the Latin C, and the stored
    /// Code must match that character.
    /// </summary>
    public static CalendarEventType СlarificationExpired { get { return ByCode("СlarificationExpired"); } }

    /// <summary>
    /// The stored kind with this code; null when there is none.
    /// </summary>
    public static CalendarEventType ByCode(string code) {
      // Reads by the Code attribute, not by ID, unlike the statuses and client types, which come
      // from GetPregeneratedObject with fixed IDs.
      return LoadObject<CalendarEventType>("Code", code);
    }
  }
}
