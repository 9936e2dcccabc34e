using System;

namespace Order.Common
{
	public partial class Customer
	{
		/// <summary>The customer's ID under its other spelling.</summary>
		public int Id
		{
			get { return ID; }
		}

		/// <summary>ИНН заказчика (the same value as INN).</summary>
		public string InnNumber
		{
			get { return INN; }
		}

		/// <summary>The shift of the customer's time zone (CurrentCustomerTimeZone).</summary>
		public TimeSpan TimeZoneShift
		{
			get { return CurrentCustomerTimeZone(); }
		}
	}
}
