using System;

namespace Order.Common
{
     public partial class ContractAction
     {
         /// <summary>Who performs the action.</summary>
         public enum ExecutorTypeEnum
         {
             Customer,
             Supplier
         }

         /// <summary>Fills the action's comment, document and date (the moment it is made).</summary>
         public void InitiateFieldsFromDateTime(string comment, DocumentFile documentFile, DateTime actionDate)
         {
             this.Comment = comment;
             this.DocumentFile = documentFile;
             this.ActionDate = actionDate;
         }
     }
}
