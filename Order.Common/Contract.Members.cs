using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common;

// Members of the contract that its workflow (signing, agreement, deadlines, termination) calls.
public partial class Contract {
    /// <summary>The stored contract with the ID (a reference holding only the ID when none is stored).</summary>
    public static Contract TableResourcePath(int contractId) {
        return LoadObject<Contract>(contractId) ?? new Contract { ID = contractId };
    }

    /// <summary>The participant has asked to terminate the contract (a termination request exists).</summary>
    public bool CheckConditionsOfRequestForContractTermination() {
        return this.RequestForContractTerminations != null && this.RequestForContractTerminations.Count > 0;
    }

    /// <summary>Makes the action this contract's action for signing: its contract, its state and, if unset, its date.</summary>
    public void InitiateForSigning(ContractAction action) {
        action.Contract = this;
        action.ContractState = this.ContractState;
        if (action.ActionDate == DateTime.MinValue) {
            action.ActionDate = SessionContext.GetTimestamp();
        }
        if (!this.Actions.Contains(action)) {
            this.Actions.Add(action);
        }
    }

    /// <summary>The participant may sign: the contract is in a state where the participant acts.</summary>
    public ContractValidationResult CanSignContract() {
        var result = new ContractValidationResult();
        if (this.ContractState == null || !ContractState.ParticipantActiveStates.Contains(this.ContractState.ID)) {
            result.MessageFormat.Add("Контракт не находится в состоянии, допускающем подписание участником");
        }
        return result;
    }

    /// <summary>The contract may be agreed: it is on agreement.</summary>
    public ContractValidationResult CanAgreeContract() {
        var result = new ContractValidationResult();
        if (this.ContractState == null || !this.ContractState.IsAgreement) {
            result.MessageFormat.Add("Контракт не находится на согласовании");
        }
        return result;
    }

    /// <summary>All the customer's data needed for the contract has been given: its INN, KPP and payment requisites.</summary>
    public bool CompleteInformationIsProvidedAboutCustomerSignleton {
        get {
            return this.Customer != null && !string.IsNullOrEmpty(this.Customer.INN) && !string.IsNullOrEmpty(this.Customer.KPP)
                   && SearchByAttributes<CustomerPaymentRequisite>(new Hashtable { { "Customer", this.Customer } }).Any(r => r.PaymentRequisites != null);
        }
    }

    /// <summary>The customer has limits for the contract: a budget of its own to pay from.</summary>
    public bool HasAvailableLimits {
        get { return this.Customer != null && this.Customer.CustomerBudgets.OfType<CustomerBudgets>().Any(b => b.Budget != null); }
    }

    /// <summary>The contract may be sent to the participant: its project is attached and its price given.</summary>
    public bool CheckContractCanBeSent {
        get { return this.ContractDocument != null && this.ContractPrice > 0; }
    }

    /// <summary>The customer's deadline in the conclusion state: one working day from the start.</summary>
    public DateTime? CalculateDeadlineForConclusionState(DateTime start) {
        return CalculationOfDeadlines.CalculateFrom(start).AddWorkDays(1).Build().GetEnd();
    }

    /// <summary>The settings of the contract's customer (the first stored one).</summary>
    public CustomerSetting CustomerSettings {
        get { return this.Customer == null ? null : this.Customer.CustomerSettings.Fetcher.Fetch().FirstOrDefault(); }
    }

    /// <summary>The customer setting with that name is on in the given settings.</summary>
    public bool CheckCustomerSetting(string settingName, CustomerSetting customerSetting) {
        return customerSetting != null && customerSetting.IsOn(settingName);
    }

    private readonly List<Action> _transactions = new List<Action>();

    /// <summary>Keeps work to be done with the next Save of the contract.</summary>
    public void AddTransaction(Action work) {
        _transactions.Add(work);
    }

    protected override void AfterSave() {
        var work = _transactions.ToList();
        _transactions.Clear();
        foreach (var w in work) {
            w();
        }
    }

    /// <summary>Adds a signed action of the given type, with the comment, in the contract's current state.</summary>
    public ContractAction SignatureAction(int contractActionTypeId, string comment, byte[] signature) {
        var action = ContractAction.New();
        action.ContractActionTypeId = contractActionTypeId;
        action.ActionType = action.ContractActionType == null ? null : action.ContractActionType.Name;
        action.Comment = comment;
        action.Signature = signature;
        this.InitiateForSigning(action);
        return action;
    }

    /// <summary>The newest action of the contract of the given type.</summary>
    public ContractAction GetActiveContractActionByTypeId(int contractActionTypeId) {
        return this.Actions.OfType<ContractAction>()
                   .Where(a => a.ContractActionTypeId == contractActionTypeId)
                   .OrderByDescending(a => a.ActionDate)
                   .FirstOrDefault();
    }

    /// <summary>True when any of the conditions holds.</summary>
    protected static bool Or(params bool[] conditions) {
        return conditions.Any(c => c);
    }

    /// <summary>
    /// Adds the contract's own objects (the stored objects that refer to it), one process entry each (ID, type
    /// name), so that their tables are visited when the contract is deleted.
    /// </summary>
    public static void AddContractEntitiesToProcessList(List<Process> processList, int contractId) {
        foreach (var type in typeof(Contract).Assembly.GetTypes().Where(t => typeof(BaseObject).IsAssignableFrom(t) && !t.ContainsGenericParameters)) {
            foreach (var o in ORManager.GetObjectCollection(new Criteria(type, new Filter(Criterion.Create("Contract.ID", contractId)))).Where(x => x.GetType() == type)) {
                processList.Add(new Process { ID = o.ObjectID, Name = type.Name });
            }
        }
    }

    /// <summary>The price offers the contract was concluded on.</summary>
    public PriceOffers PriceOffers {
        get { return new PriceOffers(this); }
    }

    /// <summary>The protocol the contract was made on.</summary>
    public ContractProtocol Protocol { get; set; }

    /// <summary>
    /// The event to record for the contract: the contract-state event when the condition holds and it was not the
    /// last one performed, else none.
    /// </summary>
    public CurrentEvent DetectStateEvent(CurrentEvent lastPerformedEvent, Func<Contract, bool> condition) {
        return condition(this) && lastPerformedEvent != CurrentEvent.ContractState ? CurrentEvent.ContractState : CurrentEvent.NULL;
    }
}

/// <summary>Whether a contract operation may run, and the messages that say why not.</summary>
public class ContractValidationResult {
    public ContractValidationMessages MessageFormat { get; } = new ContractValidationMessages();

    public bool CanExecute {
        get { return MessageFormat.Count == 0; }
    }
}

public class ContractValidationMessages : List<string> {
    /// <summary>The messages as they are shown.</summary>
    public List<string> Format() {
        return this.Select(m => m.Trim()).Where(m => m.Length > 0).ToList();
    }
}

public static class ContractMessageExtensions {
    /// <summary>The items one after another, separated by "; ".</summary>
    public static string DumpItems(this IEnumerable<string> items) {
        return string.Join("; ", items);
    }
}

/// <summary>The price offers of a contract's procedure.</summary>
public class PriceOffers {
    private readonly Contract _contract;

    public PriceOffers(Contract contract) {
        _contract = contract;
    }

    /// <summary>The IDs of all contract states (those of ContractState's named states).</summary>
    public static IEnumerable<int> AllStates {
        get { return new[] { 4, 5, 57, 58, 59, 60, 61, 62, 10, 17, 18, 19, 20, 21, 1022, 23, 24, 25, 26, 27, 28, 29 }; }
    }

    /// <summary>The contract's customer has a stored user who is its contract manager.</summary>
    public bool HasAvailableCustomerManagers() {
        var customer = _contract.Customer;
        return customer != null
               && BaseObject.SearchByAttributes<CustomerAccreditation>(new Hashtable { { "Customer", customer }, { "IsContractManager", true } }).Any();
    }
}

/// <summary>The protocol a contract was made on: when it was published and when the contract starts.</summary>
[Serializable]
public class ContractProtocol : BaseObject {
    public int ID { get; set; }

    public DateTime PublishDate { get; set; }

    public DateTime? ContractStartDate { get; set; }
}

public static class ContractProcessListExtensions {
    /// <summary>See Contract.AddContractEntitiesToProcessList.</summary>
    public static void AddContractEntitiesToProcessListForDeleting(this List<Process> processList, int contractId) {
        Contract.AddContractEntitiesToProcessList(processList, contractId);
    }
}
