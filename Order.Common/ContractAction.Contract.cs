using System;
using ORM.Engine;

namespace Order.Common
{
     public partial class ContractAction
     {
         /// <summary>A new action, not yet stored.</summary>
         public static ContractAction New()
         {
             return new ContractAction();
         }

         /// <summary>The path from an action to its contract's ID.</summary>
         public static Path GetOwnerPath()
         {
             return new Path(typeof(ContractAction), "Contract.ID");
         }

         /// <summary>The path of the action's own ID.</summary>
         public static Path GetId()
         {
             return new Path(typeof(ContractAction), "ID");
         }

         /// <summary>The ID column of the action table.</summary>
         public static readonly Path TableID = new Path(typeof(ContractAction), "ID");

         /// <summary>The path of the action's date.</summary>
         public static Path GetCreateTime()
         {
             return new Path(typeof(ContractAction), "ActionDate");
         }

         public int Id
         {
             get { return ID; }
             set { ID = value; }
         }

         /// <summary>The date of the action (ActionDate).</summary>
         public DateTime DateTime
         {
             get { return ActionDate; }
             set { ActionDate = value; }
         }

         [Rts.Field.Attributes.RtsModelAttribute("Вид действия")]
         public ContractActionType ContractActionType { get; set; }

         public ExecutorTypeEnum ExecutorType { get; set; }

         public int ContractId
         {
             get { return Contract == null ? 0 : Contract.ID; }
             set { Contract = LoadObject<Contract>(value) ?? new Contract { ID = value }; }
         }

         public int ContractStateId
         {
             get { return ContractState == null ? 0 : ContractState.ID; }
             set { ContractState = LoadObject<ContractState>(value) ?? new ContractState { ID = value }; }
         }

         public int ContractActionTypeId
         {
             get { return ContractActionType == null ? 0 : ContractActionType.ID; }
             set { ContractActionType = LoadObject<ContractActionType>(value) ?? new ContractActionType { ID = value }; }
         }

         /// <summary>The action with its derived attributes (those above, kept with it).</summary>
         public ContractAction WithDerived()
         {
             return this;
         }

         /// <summary>Fills the action of a contract: its contract, type and date; the type's name is the action's.</summary>
         public ContractAction InitiateFields(Contract contract, ContractActionType type, DateTime actionDate)
         {
             this.Contract = contract;
             this.ContractActionType = type;
             this.ActionType = type == null ? null : type.Name;
             this.ActionDate = actionDate;
             if (contract != null)
             {
                 contract.Actions.Add(this);
             }
             return this;
         }

         /// <summary>Fills and stores an action made by a customer or a supplier (executorType names an ExecutorTypeEnum value).</summary>
         public ContractAction InitiateFields(Contract contract, ContractState contractState, string executorType, int executorId, int? digitCertificateId, ContractActionType type, string comment, byte[] sign, DateTime actionDate)
         {
             this.Contract = contract;
             this.ContractState = contractState;
             this.ExecutorType = (ExecutorTypeEnum)Enum.Parse(typeof(ExecutorTypeEnum), executorType, true);
             if (this.ExecutorType == ExecutorTypeEnum.Customer)
             {
                 this.Customer = LoadObject<Customer>(executorId);
             }
             else
             {
                 this.Participant = LoadObject<Participant>(executorId);
             }
             if (digitCertificateId.HasValue)
             {
                 this.DigitCertificate = LoadObject<DigitCertificate>(digitCertificateId.Value);
             }
             this.ContractActionType = type;
             this.ActionType = type == null ? null : type.Name;
             this.Comment = comment;
             this.Signature = sign;
             this.ActionDate = actionDate;
             this.Save();
             return this;
         }
     }
}
