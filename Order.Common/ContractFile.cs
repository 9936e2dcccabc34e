/*
 * Extends a document file with several Contract-typed properties, one per role the file can play
 * for a contract. It also holds raw signature bytes from each side and a child list of payer
 * signatures. ResetReferencesToContract clears only some of these contract links.
 */
using System;
using ORM.Engine;
using Rts.Field.Attributes;

namespace Order.Common
{
     [Serializable]
     public class ContractFile : DocumentFile
     {
         /// <summary>
         /// Hides the inherited static and returns the collection from BaseObject directly.
         /// </summary>
         public static new PathsCollection AllBaseAttributes { get { return BaseObject.AllBaseAttributes; } }

         [RtsModelAttribute("Контракт")]
         public Contract Contract { get; set; }

         [RtsModelAttribute("Проект контракта")]
         public Contract ContractProject { get; set; }

        [RtsModelAttribute("Иное")]
        public Contract Other { get; set; }
        
        [RtsModelAttribute("Информация об отмене договора (контракта)")]
        public Contract Cancel { get; set; }

        [RtsModelAttribute("Техническое обслуживание")]
        public Contract ContractMaintenance { get; set; }

        [RtsModelAttribute("Обоснование цены")]
        public Contract PriceSubstantiation { get; set; }

        [RtsModelAttribute("Подпись участника")]
        public byte[] ParticipantSignature { get; set; }

        [RtsModelAttribute("Подпись заказчика")]
        public byte[] CustomerSignature { get; set; }

        [RtsModelAttribute("Подпись руководителя подразделения заказчика")]
        public byte[] CustomerManagerSignature { get; set; }

        [RtsModelAttribute("Подпись третьей стороны по Договору")]
        public byte[] ThirdPartySignature { get; set; }

        /// <summary>
        /// The child-view attribute passes ContractPayerFileSignature as the type for this child
        /// view.
        /// </summary>
        [RtsModelAttribute("Подписи участников Договора")]
        [RtsChildView("Подписи участников Договора", typeof(ContractPayerFileSignature))]
        public ChildList ContractPayerFileSignatures { get; }


        [RtsModelAttribute("Сокрытый контракт")]
        public Contract Hidden { get; set; }

        /// <summary>
        /// Sets only Contract and ContractProject to null. Other, Cancel, ContractMaintenance,
        /// PriceSubstantiation and Hidden keep their references, so a caller that needs those
        /// cleared must do it separately.
        /// </summary>
        public void ResetReferencesToContract()
        {
            Contract = null;
            ContractProject = null;
        }
    }
}
