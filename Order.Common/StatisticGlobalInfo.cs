/*
 * A serializable snapshot of aggregate statistics for one Date: supplier and customer counts, plus
 * decimal totals for start price, savings and average discount.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
	[global::System.Serializable]
	public class StatisticGlobalInfo : global::ORM.Engine.BaseObject
	{
		public static global::ORM.Engine.PathsCollection AllBaseAttributes { get; private set; }

		public int ID { get; set; }

		public global::System.DateTime Date { get; set; }

		public int TotalSuppliers { get; set; }

		public int TotalCustomers { get; set; }

		public decimal TotalStartPrice { get; set; }

		public decimal TotalSaved { get; set; }

		/// <summary>
		/// It is stored as assigned; nothing here computes it from the other totals.
		/// </summary>
		public decimal AverageDiscount { get; set; }
	}
}
