/*
 * Creates a complaint execution for a reduction and then records the details that belong to the
 * chosen action. Execute opens one service client and creates the record first. It then uses the
 * returned id for follow-up calls picked by the first matching action id. The id is returned boxed
 * as the command's result. Only the fields passed in CreateComplaintExecution go into the creating
 * call; the document, authority and decision fields are sent only by the follow-up calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ORM.Engine;
using SecurityService.Client.ComplaintExecutionService;
using SecurityService.Client;

namespace Order.Common.Commands.ComplaintExecution
{
    [Serializable]
    public class CreateComplaintExecutionCommand : ICommand
    {
        public int ReductionId { get; set; }

        /// <summary>
        /// Must be non-null: Execute calls Contains on it and CreateComplaintExecution calls
        /// ToArray on it. The whole list goes to the service, but only one follow-up branch runs.
        /// The ids are tested in the order 3, 5, 7, 11, 13, 14, so for [5, 13] only the check
        /// result and prescription numbers are sent.
        /// </summary>
        public List<int> ComplaintExecutionActionIdList { get; set; }

        public string Comment { get; set; }

        public bool ExtendSubmissionEndDate { get; set; }

        public bool RescindReduction { get; set; }

        public bool ReturnRequestsToParticipants { get; set; }

        public bool KeepDates { get; set; }

        /// <summary>
        /// The nullable day counts go to the service as they are; the command fills in no default
        /// for null.
        /// </summary>
        public int? MinDaysToRequestConsiderationStartDate { get; set; }

        public bool WorkdaysConsiderationDate { get; set; }

        public int? MinDaysToResultsProtocolPublicationDate { get; set; }

        public bool WorkdaysResultsProtocolPublicationDate { get; set; }

        public int? DaysToReblocking { get; set; }

        public bool WorkdaysReblockingDate { get; set; }

        public int? ReasonTypeId { get; set; }

        /// <summary>
        /// Used only by the action 13 branch, where it goes along with DocDate and DocNumber.
        /// </summary>
        public string CourtOrAuthorityName { get; set; }

        public string DocName { get; set; }

        public DateTime? DocDate { get; set; }

        public string DocNumber { get; set; }

        public string CheckResultNumber { get; set; }

        public string PrescriptionNumber { get; set; }

        public string Foundation { get; set; }

        public int? AuthorityTypeId { get; set; }

        public DateTime? DecisionDate { get; set; }

        public bool SendProtocolReplacedNotifications { get; set; }

        public bool ResetByOperator { get; set; }

        public object Execute()
        {
            // Assigned inside the using block and returned after the client has been disposed.
            int complaintExecutionId;
            using (ComplaintExecutionServiceClient client = ClientFactory.CreateComplaintExecutionClient())
            {
                // The record is created before any follow-up call, because each of those calls
                // needs its id.
                complaintExecutionId = CreateComplaintExecution(client);
                
                if (this.ComplaintExecutionActionIdList.Contains(3)) // ActionId = 3 - рассмотрена жалоба и вынесено решение
                {
                    // Either a name or a number is enough to add the doc, provided DocDate is set;
                    // without a date the doc is not added.
                    if ((!String.IsNullOrEmpty(this.DocName) || !String.IsNullOrEmpty(this.DocNumber)) && this.DocDate != null)
                    {
                        client.AddComplaintExecutionAttachedDoc(complaintExecutionId, this.DocName, (DateTime)this.DocDate, this.DocNumber);
                    }
                }
                else if (this.ComplaintExecutionActionIdList.Contains(5)) // вынесено требование
                {
                    // Null or empty strings are skipped, so blank numbers are not sent to the
                    // service.
                    if (!String.IsNullOrEmpty(this.CheckResultNumber))
                    {
                        client.UpdateComplaintExecutionCheckResultNumber(complaintExecutionId, this.CheckResultNumber);
                    }

                    if (!String.IsNullOrEmpty(this.PrescriptionNumber))
                    {
                        client.UpdateComplaintExecutionPrescriptionNumber(complaintExecutionId, this.PrescriptionNumber);
                    }
                }
                else if (this.ComplaintExecutionActionIdList.Contains(7)) // предписание
                {
                    if (!String.IsNullOrEmpty(this.CheckResultNumber))
                    {
                        client.UpdateComplaintExecutionCheckResultNumber(complaintExecutionId, this.CheckResultNumber);
                    }

                    if (!String.IsNullOrEmpty(this.PrescriptionNumber))
                    {
                        client.UpdateComplaintExecutionPrescriptionNumber(complaintExecutionId, this.PrescriptionNumber);
                    }
                }
                else if (this.ComplaintExecutionActionIdList.Contains(11)) // изменено решение суда
                {
                }
                else if (this.ComplaintExecutionActionIdList.Contains(13)) //вынесено частное определение
                {
                    // A null authority type skips the update rather than casting null.
                    if (this.AuthorityTypeId != null)
                    {
                        client.UpdateComplaintExecutionAuthorityType(complaintExecutionId, (int)this.AuthorityTypeId);
                    }

                    if (!String.IsNullOrEmpty(this.Foundation))
                    {
                        client.UpdateComplaintExecutionFoundation(complaintExecutionId, this.Foundation);

                    }

                    // The call needs DocDate; without a date it is skipped. CourtOrAuthorityName
                    // and the number are sent with it.
                    if (this.DocDate != null)
                    {
                        // Unlike the action 3 branch, DocNumber and CourtOrAuthorityName are not
                        // checked here, so null or empty values are passed to the service.
                        client.AddComplaintExecutionDecommendation(complaintExecutionId, (DateTime)this.DocDate, this.CourtOrAuthorityName, this.DocNumber);
                    }
                }
                else if (this.ComplaintExecutionActionIdList.Contains(14)) //отмена частного определения
                {
                    // DecisionDate is read only in this branch; for other actions it is ignored.
                    if (this.DecisionDate != null)
                    {
                        client.UpdateComplaintExecutionDecisionDate(complaintExecutionId, (DateTime)this.DecisionDate);
                    }

                    if (!String.IsNullOrEmpty(this.Foundation))
                    {
                        client.UpdateComplaintExecutionFoundation(complaintExecutionId, this.Foundation);
                    }
                }
            }

            // If a follow-up call throws, the exception leaves Execute after the client is
            // disposed, and no id is returned even though the create call has already run.
            return complaintExecutionId;
        }

        /// <summary>
        /// Sends the action ids as an array, along with the flags and day counts in the order the
        /// service method takes them, and returns the new record's id.
        /// </summary>
        private int CreateComplaintExecution(ComplaintExecutionServiceClient client)
        {
            return client.CreateComplaintExecution(
                    this.ReductionId,
                    this.ComplaintExecutionActionIdList.ToArray(),
                    this.Comment,
                    this.ExtendSubmissionEndDate,
                    this.RescindReduction,
                    this.ReturnRequestsToParticipants,
                    this.KeepDates,
                    this.MinDaysToRequestConsiderationStartDate,
                    this.WorkdaysConsiderationDate,
                    this.MinDaysToResultsProtocolPublicationDate,
                    this.WorkdaysResultsProtocolPublicationDate,
                    this.DaysToReblocking,
                    this.WorkdaysReblockingDate,
                    this.ReasonTypeId,
                    this.SendProtocolReplacedNotifications,
                    this.ResetByOperator);
        }
    }
}
