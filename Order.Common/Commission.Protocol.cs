using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// What the protocol XML reads about a commission: its members, the commission it was made from with the
	/// reason of its creation, and whether it may decide.
	/// </summary>
	public partial class Commission
	{
		/// <summary>Члены комиссии: the stored CommissionUser rows whose Commission is this one.</summary>
		public CommissionMembers CommissionUser
		{
			get { return new CommissionMembers(this); }
		}

		/// <summary>The commission (record) this one belongs to; it holds the reason of the creation.</summary>
		public CommissionParent Parent
		{
			get { return Get<CommissionParent>("Parent"); }
			set { Set("Parent", value); }
		}

		/// <summary>Комиссия правомочна (null: not stated).</summary>
		public bool? IsLegitimately
		{
			get { return Get<bool?>("IsLegitimately"); }
			set { Set("IsLegitimately", value); }
		}

		/// <summary>
		/// The members of one commission.
		/// </summary>
		public sealed class CommissionMembers
		{
			private readonly ChildList _users;

			internal CommissionMembers(Commission commission)
			{
				_users = new ChildList(commission, typeof(Order.Common.CommissionUser), "Commission");
			}

			/// <summary>The members in the order they were stored.</summary>
			public IEnumerable<Order.Common.CommissionUser> GetUsers()
			{
				return _users.Cast<Order.Common.CommissionUser>().ToList();
			}
		}
	}

	/// <summary>
	/// The record a commission belongs to, with the reason the commission was created.
	/// </summary>
	public class CommissionParent : BaseObject
	{
		public int ID { get; set; }

		/// <summary>Основание создания комиссии</summary>
		public CommissionReasonCreate ReasonCreate { get; set; }
	}

	/// <summary>
	/// The reason a commission was created: the protocol (order) that formed it.
	/// </summary>
	public class CommissionReasonCreate : BaseObject
	{
		public int ID { get; set; }

		/// <summary>Протокол (приказ), которым создана комиссия</summary>
		public CommissionReasonProtocol ThroughProtocol { get; set; }
	}

	/// <summary>
	/// The number and date of the protocol that formed a commission.
	/// </summary>
	public class CommissionReasonProtocol : BaseObject
	{
		public int ID { get; set; }

		public string ProtocolNum { get; set; }

		public DateTime? ProtocolDate { get; set; }
	}
}
