/*
 * Gives the currency a plain integer ID property held in the object itself.
 */
using System;

namespace Order.Common
{
	public partial class Currency
	{
		public int ID { get; set; }
	}
}
