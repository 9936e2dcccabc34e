/*
 * Maps an exchange rate record: a decimal value for one currency, valid between a begin and an end
 * date, with each property read and written through the base object's value store by a string key.
 * A static getter looks up the current US dollar rate through a filtered selection.
 */
using System;
using System.Linq;
using ORM.Engine;
using Order.Common.Extensions;

namespace Order.Common
{
	/// <summary>
	/// Курс валют
	/// </summary>
	[Serializable]
	public partial class ExchangeRate : BaseObject
	{
		#region Статические данные

		/// <summary>
		/// Текущий курс доллара
		/// </summary>
		public static ExchangeRate CurrentDollarExchangeRate
		{
			// Each access runs a new selection, filtered on the USD currency ID and on both date
			// fields with the current local time, and returns the result typed as ExchangeRate.
			get { return Все().NewSelect().Where("Currency", Currency.USD.ID).Where("BeginDate", DateTime.Now).Where("EndDate", DateTime.Now).GetT<ExchangeRate>(); }
		}

		#endregion

		#region Переопределение базовых аттрибутов

		public static new PathsCollection AllBaseAttributes
		{
			get
			{
				return BaseObject.AllBaseAttributes.Инициализировать<Currency>();
			}
		}

		#endregion

		#region Аттрибуты

		public int ID
		{
			get
			{
				return GetValue<int>("ID");
			}
			set
			{
				SetValue("ID", value);
			}
		}

		/// <summary>
		/// Значение
		/// </summary>
		public decimal Value
		{
			get
			{
				return GetValue<decimal>("Value");
			}
			set
			{
				SetValue("Value", value);
			}
		}

		/// <summary>
		/// Валюта
		/// </summary>
		public Currency Currency
		{
			get
			{
				return GetAttribute<Currency>("Currency");
			}
			set
			{
				SetAttribute("Currency", value);
			}
		}

		/// <summary>
		/// Дата начала действия
		/// </summary>
		public DateTime BeginDate
		{
			get
			{
				return GetValue<DateTime>("BeginDate");
			}
			set
			{
				SetValue("BeginDate", value);
			}
		}

		/// <summary>
		/// Дата конца действия
		/// </summary>
		public DateTime EndDate
		{
			get
			{
				return GetValue<DateTime>("EndDate");
			}
			set
			{
				SetValue("EndDate", value);
			}
		}



		#endregion
	}
}
