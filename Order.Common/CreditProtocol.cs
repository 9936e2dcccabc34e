/*
 * Records and reads the protocol between one credit request and one credit organisation.
 * GetCreditProtocolHistory returns at most the 20 newest non-deleted protocols for a request and
 * organisation pair. AddCreditProtocolEntry builds a new protocol from an offer. For
 * bank-initiated messages it copies the message's revoke flags. It then submits the protocol
 * together with a single entry that carries the message number and initiator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;
using Order.Common;
using Order.Common;

namespace Order.Common
{
    [Serializable]
    public partial class CreditProtocol : BaseObject
    {
        public static List<BaseObject> GetCreditProtocolHistory(int creditRequestId, int creditOrganizationId)
        {
            // A zero on either ID skips the query, so the caller gets an empty list rather than
            // null.
            if (creditRequestId == 0 || creditOrganizationId == 0)
            {
                return new List<BaseObject>();
            }

            // The two IDs fill the {0} and {1} placeholders in array order. Rows are sorted by
            // newest CreationTime first, so a longer history is cut to its 20 latest protocols.
            var result = EngineFrontend.ExecuteDirect(@"
            SELECT Top 20 cp.*
            FROM Order_CreditProtocol cp
            WHERE cp.Sign_DeletedFlag = 0 AND cp.CreditRequest = {0} AND cp.CreditOrganization = {1}
            ORDER BY cp.CreationTime DESC",
                new object[] {creditRequestId, creditOrganizationId }).ToList<BaseObject>();

            return result;
        }

        /// <summary>
        /// добавляет запись в протокол
        /// </summary>
        /// <param name="creditRequest">по какой заявке</param>
        /// <param name="creditOffer">для какой оферты</param>
        /// <param name="initiator">инициировано банком или пользователем</param>
        /// <param name="message">необходимо указать тип сообщения</param>
        /// <param name="requestForReturnCredit">если выставлено true, то нужно запросить подтверждение о возврате кредита</param>
        public static void AddCreditProtocolEntry(CreditRequest creditRequest, CreditOffer creditOffer, CreditProtocolInitiator initiator, Message message, bool? requestForReturnCredit = null)
        {
            var creditProtocol = new CreditProtocol();

            creditProtocol.CreditRequest = creditRequest;
            creditProtocol.CreditOffer = creditOffer;
            // creditOffer must not be null, because the protocol's organisation is read from it.
            creditProtocol.CreditOrganization = creditOffer.CreditOrganization;

            // Only bank-initiated messages set the three revoke flags; for any other initiator
            // they keep their default values.
            if (initiator == CreditProtocolInitiator.Банк)
            {
                creditProtocol.CreditRequestRevokedFlag = message.MarkAsRevokingCreditRequest;
                creditProtocol.CreditOfferRevokedFlag = message.MarkAsRevokingCreditOffer;
                creditProtocol.MaintenanceSumIncreasedOfferRevokedFlag = message.MarkAsRevokingMaintenanceSumIncrease;
            }

            creditProtocol.SignAdditionalContract = false;

            // An omitted or null argument counts as false; true stays true.
            creditProtocol.RequestForReturnCredit = !requestForReturnCredit.HasValue ? false : requestForReturnCredit.Value;

            var creditProtocolEntry = new CreditProtocolEntry();
            creditProtocolEntry.CreditProtocol = creditProtocol;
            creditProtocolEntry.Created = DateTime.Now;
            creditProtocolEntry.MessageNo = message.ID;
            creditProtocolEntry.Initiator = initiator.ID;

            // The protocol and its entry go to the database in one Submit call on a single
            // connection, and the entry refers to the new protocol.
            using (var dbc = new DatabaseConnection())
            {
                dbc.Submit(creditProtocol, creditProtocolEntry);
            }
        }

        public static PathsCollection AllBaseAttributes { get; }

        public int ID { get; set; }

        public CreditRequest CreditRequest { get; set; }

        public Participant CreditOrganization { get; set; }

        public CreditOffer CreditOffer { get; set; }

        public bool CreditRequestRevokedFlag { get; set; }

        public bool CreditOfferRevokedFlag { get; set; }

        public bool SignAdditionalContract { get; set; }

        public bool RequestForReturnCredit { get; set; }

        public bool MaintenanceSumIncreasedOfferRevokedFlag { get; set; }

        public ChildList CreditProtocolEntries { get; }
    }
}
