using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// A promotion code issued by one lender with a validity end date.
    /// </summary>
    [Serializable]
    public partial class CreditPromotionCode : BaseObject
    {
        public static PathsCollection AllBaseAttributes { get; }

        public int ID { get; set; }

        public Participant CreditOrganization { get; set; }

        public string Value { get; set; }

        public PromotionCodeType PromotionCodeType { get; set; }

        public bool IsUsed { get; set; }

        /// <summary>
        /// Null while the code has not been used.
        /// </summary>
        public DateTime? UsedDate { get; set; }

        /// <summary>
        /// The request that used the code; unset while unused.
        /// </summary>
        public CreditRequest UsedByCreditRequest { get; set; }

        public DateTime ValidThroughDate { get; set; }

        /// <summary>The stored codes of the value valid on the date, of the credit organisation when one is given.</summary>
        public static List<CreditPromotionCode> Find(string value, DateTime date, int? creditOrganizationId)
        {
            return SearchByAttributes<CreditPromotionCode>(new Hashtable { { "Value", value } })
                .Where(code => code.ValidThroughDate >= date)
                .Where(code => creditOrganizationId == null || code.CreditOrganization != null && code.CreditOrganization.ID == creditOrganizationId.Value)
                .ToList();
        }

        /// <summary>The request may use the code: a reusable code, or one not used yet or used by that request.</summary>
        public bool IsFreeFor(int creditRequestId)
        {
            return Equals(PromotionCodeType, PromotionCodeType.Многоразовый_промо_код) || !IsUsed
                || UsedByCreditRequest != null && UsedByCreditRequest.ID == creditRequestId;
        }

        /// <summary>
        /// Activates in the protocol the codes given with the offer's request by the offer's credit organisation that are
        /// valid today and free for the request: each is linked to the protocol (once) and used by the request.
        /// </summary>
        public static void Activate(CreditOffer creditOffer, CreditProtocol protocol)
        {
            var request = creditOffer.CreditRequest;
            if (request == null || creditOffer.CreditOrganization == null)
                return;
            foreach (var code in request.CreditPromotionCodes.Cast<CreditPromotionCode>().Where(code => code.CreditOrganization != null
                && code.CreditOrganization.ID == creditOffer.CreditOrganization.ID && code.ValidThroughDate >= DateTime.Today && code.IsFreeFor(request.ID)))
            {
                if (!SearchByAttributes<CreditPromotionCodeTP>(new Hashtable { { "PromotionCode", code }, { "TP", protocol } }).Any())
                    new CreditPromotionCodeTP { PromotionCode = code, TP = protocol }.Save();
                code.IsUsed = true;
                code.UsedDate = code.UsedDate ?? DateTime.Now;
                code.UsedByCreditRequest = request;
                code.Save();
            }
        }
    }
}
