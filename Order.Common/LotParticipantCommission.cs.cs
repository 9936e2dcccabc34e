/*
 * Records one commission member's outcome for one protocol lot participant as a BaseObject. It
 * links the participant, the member and the result, and adds the free-text RejectReason and
 * Comment. Every settable property stores its value under a string key through the inherited Get
 * and Set.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using ORM.Engine;
using Order.Common;
using System.Xml.Serialization;

namespace Order.Common
{
	/// <summary>
	/// One commission member's verdict on one protocol lot participant.
	/// </summary>
	[Serializable]
	public partial class LotParticipantCommission : BaseObject
	{
		public static PathsCollection AllBaseAttributes
		{
			get
			{
				return null;
			}
		}
		
		public int ID
		{
			get
			{
				return Get<int>("ID");
			}
			set
			{
				Set("ID", value);
			}
		}
		
		public Order.Common.ProtocolLotParticipant ProtocolLotParticipant
		{
			get
			{
				return Get<Order.Common.ProtocolLotParticipant>("ProtocolLotParticipant");
			}
			set
			{
				Set("ProtocolLotParticipant", value);
			}
		}
		
		public Order.Common.CommissionUser CommissionUser
		{
			get
			{
				return Get<Order.Common.CommissionUser>("CommissionUser");
			}
			set
			{
				Set("CommissionUser", value);
			}
		}
		
		public Order.Common.CommissionResult CommissionResult
		{
			get
			{
				return Get<Order.Common.CommissionResult>("CommissionResult");
			}
			set
			{
				Set("CommissionResult", value);
			}
		}
		
		/// <summary>
		/// A single free-text reason kept alongside the RejectReasons list.
		/// </summary>
		public string RejectReason
		{
			get
			{
				return Get<string>("RejectReason");
			}
			set
			{
				Set("RejectReason", value);
			}
		}
		
		public ChildList RejectReasons
		{
			get
			{
				// RejectReasons has no setter. Callers change the list returned by GetChildList
				// instead of replacing it, and the string key chooses which child list is
				// returned.
				return GetChildList("RejectReasons");
			}
		}
		
		public string Comment
		{
			get
			{
				return Get<string>("Comment");
			}
			set
			{
				Set("Comment", value);
			}
		}
		
	}
}
