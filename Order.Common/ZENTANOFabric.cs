using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Выборки процедуры, собранные из хранилища: заказчики процедуры и заявки с их ценовыми данными.
    /// </summary>
    public static class ZENTANOFabric
    {
        /// <summary>
        /// Заявки процедуры (в порядке идентификаторов), с проставленной лучшей ценой и шагом торгов.
        /// Отозванные заявки включаются, только если includeCancelled.
        /// </summary>
        public static List<LotParticipant> GetPopulatedLotParticipants(decimal bestPriceValue, int auctionDirection, int direction,
            decimal stepBestPriceValue, int stepType, bool includeCancelled, int reductionId)
        {
            var lotParticipants = BaseObject.SearchByAttributes<LotParticipant>(new Hashtable { { "Reduction.ID", reductionId } })
                .Where(lp => includeCancelled || !lp.IsCancel)
                .OrderBy(lp => lp.ObjectID)
                .ToList();

            foreach (var lotParticipant in lotParticipants)
            {
                lotParticipant.Set("BestPriceValue", bestPriceValue);
                lotParticipant.Set("AuctionDirection", auctionDirection);
                lotParticipant.Set("Direction", direction);
                lotParticipant.Set("StepBestPriceValue", stepBestPriceValue);
                lotParticipant.Set("StepType", stepType);
            }

            return lotParticipants;
        }

        /// <summary>
        /// Заказчики процедуры (по реестру заказчиков процедуры), упорядоченные по условиям сортировки:
        /// ключ - поле заказчика, значение - направление (Descending - по убыванию).
        /// </summary>
        public static List<Customer> GetReductionCustomers<TField, TOrder>(int reductionId, IDictionary<TField, TOrder> conditions)
        {
            var customers = BaseObject.SearchByAttributes<ReductionCustomer>(new Hashtable { { "Reduction.ID", reductionId } })
                .Where(rc => rc.Customer != null)
                .Select(rc => rc.Customer)
                .Distinct()
                .ToList();

            IOrderedEnumerable<Customer> ordered = null;
            foreach (var condition in conditions)
            {
                var property = typeof(Customer).GetProperty(condition.Key.ToString());
                if (property == null)
                    continue;
                Func<Customer, object> key = c => property.GetValue(c);
                var descending = string.Equals(condition.Value.ToString(), "Descending", StringComparison.Ordinal);
                ordered = ordered == null
                    ? (descending ? customers.OrderByDescending(key) : customers.OrderBy(key))
                    : (descending ? ordered.ThenByDescending(key) : ordered.ThenBy(key));
            }

            return ordered == null ? customers : ordered.ToList();
        }
    }
}
