using System;
using ORM.Engine;
using RTS.Web.Utils.Extensions;
using AlroLin.Common.Config;
using AlroLin.OrderService.NPESwitcher;

namespace Order.Common
{
    /// <summary>
    /// Бюджетное финансирование заказчика на переторжке
    /// </summary>
    [Serializable]
    public class ReductionCustomerBudgetFinancing : BaseObject
    {
        private static PathsCollection allBaseAttributes;

        /// <summary>
        /// Набор базовых атрибутов
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            // Base attribute paths for this type, read-only to callers.
            get { return allBaseAttributes; }
        }

        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Заказчик переторжки
        /// </summary>
        public ReductionCustomer ReductionCustomer { get; set; }

        /// <summary>
        /// Код бюджетной классификации
        /// </summary>
        public string KbkCode { get; set; }

        /// <summary>
        /// Год
        /// </summary>
        public int Year { get; set; }

        /// <summary>
        /// Сумма
        /// </summary>
        public decimal? Sum { get; set; }

        static ReductionCustomerBudgetFinancing()
        {
        }
    }
}
