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
				return 0;
			}
			set
			{
			}
		}
		
		public Order.Common.ProtocolLotParticipant ProtocolLotParticipant
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		public Order.Common.CommissionUser CommissionUser
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		public Order.Common.CommissionResult CommissionResult
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		/// <summary>
		/// A single free-text reason kept alongside the RejectReasons list; both read null.
		/// </summary>
		public string RejectReason
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Has no setter, and the getter returns null, so callers must check for null before adding
		/// to it.
		/// </summary>
		public ChildList RejectReasons
		{
			get
			{
				return null;
			}
		}
		
		public string Comment
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
	}
}
