using System;
using ORM.Engine;

namespace Order.Common
{
	public partial class LotParticipant
	{
		/// <summary>Лот, в котором участвует участник.</summary>
		public Lot Lot { get { return GetObjectRef<Lot>(); } set { SetObjectRef(value); } }

		/// <summary>Организация участника.</summary>
		public Company Company { get { return GetObjectRef<Company>(); } set { SetObjectRef(value); } }
	}
}
