using System;
using ORM.Engine;

namespace Order.Common;

/// <summary>
/// The contract's terms and dates that the calendar events and the termination requests read and set.
/// </summary>
public partial class Contract {
    /// <summary>Date the contract was formalized (the start of its signing terms).</summary>
    public DateTime? FormalizationDate { get; set; }

    /// <summary>End of the winner's term to sign.</summary>
    public DateTime? WinnerExecutionEnd { get; set; }

    public DateTime? ExecutionStart { get; set; }

    public DateTime? ExecutionEnd { get; set; }

    /// <summary>End of the participant's consideration of the project.</summary>
    public DateTime? ConsiderationEndDate { get; set; }

    public DateTime? DateApplyPersonalData { get; set; }

    public DateTime? DateApplyPersonalDataInLogins { get; set; }

    public DateTime? DateApplyPersonalDataInLoginsDateEnd { get; set; }

    public DateTime? ParticipantTerminationDate { get; set; }

    public DateTime? CustomerTerminationDate { get; set; }

    /// <summary>The customer's side of the contract as a participant of the platform.</summary>
    public Participant CustomerParticipant { get; set; }

    /// <summary>The contract's state (the same attribute as ContractState).</summary>
    public ContractState State {
        get { return this.ContractState; }
        set { this.ContractState = value; }
    }

    /// <summary>The contract's state in the procedure's contract workflow (its ContractState).</summary>
    public ContractState ReductionContractState => this.ContractState;

    /// <summary>The stored contract with the ID, or null.</summary>
    public static Contract GetContract(int id) {
        return LoadObject<Contract>(id);
    }
}
