/*
 * Wraps an entity that pairs a Participant reference with a Subdomain string and an integer ID.
 * Each property keeps no field of its own: its accessors pass a string key to the inherited Get<T>
 * and Set methods of ORM.Engine.BaseObject. The key in each getter and setter equals the property
 * name, so renaming a property without changing both strings would make it read or write a
 * different key.
 */
using System;

namespace Order.Common
{
	[Serializable]
	public class ParticipantSubdomain : ORM.Engine.BaseObject
	{
        public static ORM.Engine.PathsCollection AllBaseAttributes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(ORM.Engine.PathsCollection);
            }
        }

        public int ID
        {
            // NoInlining stops the JIT from inlining this accessor, so every read appears as a
            // separate call in stack traces and profilers.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return Get<int>("ID");
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                Set("ID", value);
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
        /// Typed as string, so the getter asks Get for a string under the "Subdomain" key, and the
        /// setter hands the value to Set unchanged.
        /// </summary>
        public string Subdomain
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return Get<string>("Subdomain");
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                Set("Subdomain", value);
            }
        }
    }
}
