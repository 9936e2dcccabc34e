/*
 * Records one action taken on a contract: its kind, its date, and optional links to the contract's
 * state, the acting user, customer, participant, signature bytes, certificate and document. Only
 * Contract, ActionType and ActionDate carry not-null attributes, so every other reference may be
 * left null.
 */
using System;
using ORM.Engine;
using Rts.Field.Attributes;

namespace Order.Common
{
     [Serializable]
     public partial class ContractAction : BaseObject
     {
         /// <summary>
         /// Hides the inherited static and returns BaseObject's collection rather than extending
         /// it.
         /// </summary>
         public static new PathsCollection AllBaseAttributes { get { return BaseObject.AllBaseAttributes; } }

         [RtsModelKeyAttribute("ID")]
         [RtsNotNullModelAttribute("ID")]
         public int ID { get; set; }

         /// <summary>
         /// Besides the label, this attribute takes a second string, Contracts.Actions, which no
         /// other reference in this file passes.
         /// </summary>
         [RtsModelAttribute("Контракт", "Contracts.Actions")]
         [RtsNotNullModelAttribute("Контракт")]
         public Contract Contract { get; set; }
 
         [RtsNotNullModelAttribute("Тип действия")]
         [RtsLength(2000)]
         [RtsModelAttribute("Тип действия")]
         public String ActionType { get; set; }


         [RtsModelAttribute("Дата действия")]
         [RtsNotNullModelAttribute("Дата действия")]
         public DateTime ActionDate { get; set; }


         /// <summary>
         /// Uses the option attribute instead of the plain model attribute, with the same text
         /// given for both arguments.
         /// </summary>
         [RtsModelOptionAttribute("Состояние контракта", "Состояние контракта")]
         public ContractState ContractState { get; set; }

         [RtsModelAttribute("Комментарий")]
         public String Comment { get; set; }

         [RtsModelAttribute("Исполнитель")]
         public User User { get; set; }

         [RtsModelAttribute("Заказчик")]
         public Customer Customer { get; set; }

         [RtsModelAttribute("Участник")]
         public Participant Participant { get; set; }

         [RtsModelAttribute("Подпись")]
         public byte[] Signature { get; set; }

         [RtsModelAttribute("Сертификат")]
         public DigitCertificate DigitCertificate { get; set; }


         /// <summary>
         /// Unlike ActionDate, this is nullable, so an action may have no additional date.
         /// </summary>
         [RtsModelAttribute("Дополнительная дата")]
         public DateTime? AdditionalDate { get; set; }

         [RtsModelAttribute("Документ")]
         public DocumentFile DocumentFile { get; set; }
    }
}
