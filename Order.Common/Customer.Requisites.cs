using System.Collections;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	// Customer requisites that the procedure's report of customers prints: stored attributes of the customer.
	public partial class Customer
	{
		/// <summary>Поля, по которым сортируется и печатается список заказчиков.</summary>
		public static class Sorting
		{
			public enum Field
			{
				Number,
				MainName,
				INN,
				KPP,
				BCCode,
				RCCode,
				USCode,
				OKPO,
				OKATO
			}
		}

		/// <summary>Номер заказчика в реестре.</summary>
		public string Number { get { return GetValue<string>("Number"); } set { SetValue("Number", value); } }

		/// <summary>Основное наименование заказчика.</summary>
		public string MainName { get { return GetValue<string>("MainName"); } set { SetValue("MainName", value); } }

		/// <summary>Коды заказчика в иерархии (главный распорядитель, распорядитель, филиал).</summary>
		public ICPath ICPathFull { get { return GetValue<ICPath>("ICPathFull"); } set { SetValue("ICPathFull", value); } }

		public string OKATO { get { return GetValue<string>("OKATO"); } set { SetValue("OKATO", value); } }

		public string MunicipalityCode { get { return GetValue<string>("MunicipalityCode"); } set { SetValue("MunicipalityCode", value); } }

		public string MainPostalCode { get { return GetValue<string>("MainPostalCode"); } set { SetValue("MainPostalCode", value); } }

		public string MainStreet { get { return GetValue<string>("MainStreet"); } set { SetValue("MainStreet", value); } }

		public string MainHouse { get { return GetValue<string>("MainHouse"); } set { SetValue("MainHouse", value); } }

		public string MainCity { get { return GetValue<string>("MainCity"); } set { SetValue("MainCity", value); } }

		public string MainRegionCode { get { return GetValue<string>("MainRegionCode"); } set { SetValue("MainRegionCode", value); } }

		/// <summary>Адрес электронной почты заказчика (то же, что EMail).</summary>
		public string Email { get { return EMail; } set { EMail = value; } }

		/// <summary>
		/// Вышестоящий заказчик процедуры: заказчик первой записи реестра заказчиков процедуры, поднятый по
		/// цепочке Parent до верхнего; null если у процедуры нет заказчиков.
		/// </summary>
		public static Customer GetTopAuthCustomer(int reductionId)
		{
			var customer = SearchByAttributes<ReductionCustomer>(new Hashtable { { "Reduction.ID", reductionId } })
				.Where(rc => rc.Customer != null)
				.Select(rc => rc.Customer)
				.FirstOrDefault();

			while (customer != null && customer.Parent != null && customer.Parent != customer)
				customer = customer.Parent;

			return customer;
		}
	}

	/// <summary>Коды заказчика в иерархии: главного распорядителя (BC), распорядителя (Roo) и филиала (Fil).</summary>
	public class ICPath
	{
		public string BCKey { get; set; }

		public string RooKey { get; set; }

		public string FilKey { get; set; }
	}
}
