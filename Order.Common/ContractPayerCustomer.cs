/*
 * Links a customer to a contract and records when that customer signed. SignByCustomer stamps
 * SignedByCustomer with the session timestamp and saves the object at once, so signing is a single
 * call rather than a set followed by a separate save. Customer, Contract and the timestamp are all
 * read and written through the base object's keyed Get and Set.
 */
using System;
using System.Collections.Generic;

namespace Order.Common
{
    [global::System.Serializable]
    public class ContractPayerCustomer : global::ORM.Engine.BaseObject
	{
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SignByCustomer()
        {
            // The property is assigned before Save so that the save includes the new timestamp. A
            // second call overwrites the earlier time instead of keeping it.
            SignedByCustomer = global::Order.Common.SessionContext.GetTimestamp();
            Save();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void BeforeSave()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void AfterDelete()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<global::Order.Common.Customer> GetCustomersByContract(global::Order.Common.Contract contract)
        {
            return default(List<global::Order.Common.Customer>);
        }

		/// <summary>
		/// The new modifier hides the base class's static member of this name instead of overriding
		/// it.
		/// </summary>
		public new static global::ORM.Engine.PathsCollection AllBaseAttributes { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return default(global::ORM.Engine.PathsCollection); } }

        /// <summary>
        /// PK
        /// </summary>
		public int ID
        {
			// NoInlining stops the JIT from folding this accessor into its callers, so every read
			// and write stays a real call into Get or Set.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return Get<int>("ID"); }
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { Set("ID", value); }
		}

		public global::Order.Common.Customer Customer { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return Get<global::Order.Common.Customer>("Customer"); } [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { Set("Customer", value); } }

		/// <summary>
		/// Stored as an object reference under the key "Contract", independent of Customer; setting
		/// one does not set or check the other.
		/// </summary>
		public global::Order.Common.Contract Contract { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return Get<global::Order.Common.Contract>("Contract"); } [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { Set("Contract", value); } }

		/// <summary>
		/// This is nullable, and null means no signing time is stored. SignByCustomer fills it from
		/// SessionContext.GetTimestamp, and a direct set can also assign or clear it.
		/// </summary>
		public DateTime? SignedByCustomer
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return Get<DateTime?>("SignedByCustomer"); }
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { Set("SignedByCustomer", value); }
		}
	}
}
