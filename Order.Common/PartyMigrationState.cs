/*
 * Wraps a record that ties a party, identified by the integer PartyID, to a Participant, a
 * Customer and a MigrationDate. Each property forwards to the inherited Get<T> and Set of
 * ORM.Engine.BaseObject, using a string key equal to the property name. The object therefore holds
 * its values through the base class rather than in fields of its own. Unlike the other two entity
 * types in these files, no property is named ID, and PartyID is the only integer attribute.
 */
using System;

namespace Order.Common
{
	[Serializable]
	public class PartyMigrationState : ORM.Engine.BaseObject
	{
        public static ORM.Engine.PathsCollection AllBaseAttributes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(ORM.Engine.PathsCollection);
            }
        }

        public int PartyID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return Get<int>("PartyID");
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                Set("PartyID", value);
            }
        }

        public Order.Common.Participant Participant
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return Get<Order.Common.Participant>("Participant");
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                Set("Participant", value);
            }
        }

        /// <summary>
        /// DateTime is a value type, so Get&lt;System.DateTime&gt; is asked for a struct rather
        /// than a reference, and the setter hands the value to Set unchanged, with no conversion of
        /// its Kind.
        /// </summary>
        public System.DateTime MigrationDate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return Get<System.DateTime>("MigrationDate");
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                Set("MigrationDate", value);
            }
        }

        /// <summary>
        /// Participant and Customer are both object-typed keys, so one record links the party to
        /// one of each at the same time.
        /// </summary>
        public Order.Common.Customer Customer
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return Get<Order.Common.Customer>("Customer");
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                Set("Customer", value);
            }
        }
    }
}
