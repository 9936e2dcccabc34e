/*
 * Wraps an entity that links a Participant object to a second participant known only by the
 * integer PartnerParticipantID, next to its own ID. Every property reads and writes through the
 * inherited Get<T> and Set of ORM.Engine.BaseObject. Each uses a string key identical to the
 * property name, so the two strings in each accessor pair must stay in step with each other and
 * with the name.
 */
using System;

namespace Order.Common
{
	[Serializable]
	public class PartnerParticipant : ORM.Engine.BaseObject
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

        /// <summary>
        /// Unlike PartnerParticipantID, this side of the link is typed as Participant, so the
        /// getter asks Get for that type rather than an int.
        /// </summary>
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
        /// The partner is held as a plain int rather than a Participant reference, so reading it
        /// gives only the number, not a Participant object.
        /// </summary>
        public int PartnerParticipantID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return Get<int>("PartnerParticipantID");
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                Set("PartnerParticipantID", value);
            }
        }
    }
}
