/*
 * Declares static fields for five named customer types, a shared list of customer types and an
 * entity initializer for the type.
 */
using System.Collections.Generic;

namespace Order.Common
{
	// The predefined customer types, read from the stored CustomerType rows.
	public partial class CustomerType
	{
		private static readonly EntityInitializer<CustomerType> Initializer = new EntityInitializer<CustomerType>();

		private static List<CustomerType> _customerTypes;

		/// <summary>
		/// Not readonly, so any code may reassign these fields.
		/// </summary>
		public static CustomerType Муниципальная;

		public static CustomerType Государственная;

		public static CustomerType Организация_имеющая_долю_участия_государства;

		public static CustomerType Государственный_внебюджетный_фонд;

		public static CustomerType Субъект_естественных_монополий;
	}
}
