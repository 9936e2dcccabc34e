/*
 * Carries the complaint-execution state of a reduction in a serializable class that the command
 * layer returns to its callers. The state is copied from the service's ComplaintExecutionInfo
 * contract. Create copies each field one to one. GetComplaintExecutionInfoCommand calls Create on
 * the service result before returning it.
 */
using System;
using SecurityService.Contract.ComplaintExecution;

namespace Order.Common.Commands.ComplaintExecution
{
    [Serializable]
    public class ComplaintExecutionCommandInfo
    {
        /// <summary>
        /// Nullable, so a missing start date stays null. ConsiderationMinBeginDate below is a
        /// non-nullable DateTime and always holds a value.
        /// </summary>
        public DateTime? ConsiderationBeginDate { get; set; }

        public DateTime ConsiderationMinBeginDate { get; set; }

        public bool IsBlockedByComplaintExecution { get; set; }

        public bool IsComplaintExecutionConsiderationRequired { get; set; }

        public bool IsJudgementConsiderationRequired { get; set; }

        public bool IsAllowedToStartFirstPartConsideration { get; set; }
        
        /// <summary>
        /// Holds the source DateResetType as a plain integer, produced by the (int) cast in Create,
        /// so reading it as the source type needs a cast back.
        /// </summary>
        public int DateResetType { get; set; }

        public bool ExtendSubmissionEndDate { get; set; }

        public bool RescindReduction { get; set; }

        /// <summary>
        /// Null when the source gives no minimum; zero is a separate value and is kept as given.
        /// </summary>
        public int? MinDaysToRequestConsiderationStartDate { get; set; }

        public bool? WorkdaysConsiderationDate { get; set; }
		
		public bool IsProtocolReplacementRequired { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// Copies every property from the service contract with no checks or defaults; a null info
        /// throws NullReferenceException on the first property read.
        /// </summary>
        public static ComplaintExecutionCommandInfo Create(ComplaintExecutionInfo info)
        {
            ComplaintExecutionCommandInfo commandInfo = new ComplaintExecutionCommandInfo
                                                            {
                                                                ConsiderationBeginDate = info.ConsiderationBeginDate,
                                                                ConsiderationMinBeginDate = info.ConsiderationMinBeginDate,
                                                                IsBlockedByComplaintExecution = info.IsBlockedByComplaintExecution,
                                                                IsComplaintExecutionConsiderationRequired = info.IsComplaintExecutionConsiderationRequired,
                                                                IsJudgementConsiderationRequired = info.IsJudgementConsiderationRequired,
                                                                IsAllowedToStartFirstPartConsideration = info.IsAllowedToStartFirstPartConsideration,
                                                                DateResetType = (int) info.DateResetType,
                                                                ExtendSubmissionEndDate = info.ExtendSubmissionEndDate,
                                                                RescindReduction = info.RescindReduction,
                                                                MinDaysToRequestConsiderationStartDate = info.MinDaysToRequestConsiderationStartDate,
                                                                WorkdaysConsiderationDate = info.WorkdaysConsiderationDate,
                                                                IsProtocolReplacementRequired = info.IsProtocolReplacementRequired,
                                                                Comment = info.Comment
                                                            };

            return commandInfo;
        }
    }
}
