/*
 * Extends DocumentFile with ten LotParticipant-typed links, a RequirementType and an
 * OperatorSignature byte array, all read and written through the inherited Get and Set. Each link
 * is stored under its own key, so setting one leaves the others untouched, and a file may be tied
 * to a participant through several links at once.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using ORM.Engine;
using Order.Common;
using System.Xml.Serialization;

namespace Order.Common
{
	/// <summary>
	/// Each LotParticipant-typed property below marks which submission slot of a participant this
	/// file fills.
	/// </summary>
	[Serializable]
	public class LotParticipantFile : DocumentFile
	{
		public static PathsCollection AllBaseAttributes
		{
			get
			{
				return null;
			}
		}
		
		public Order.Common.LotParticipant LotParticipant
		{
			get
			{
				// The plain LotParticipant link sits beside the slot-specific ones. Nothing in
				// this class ties it to them, so setting a slot link does not fill this one.
				return Get<Order.Common.LotParticipant>("LotParticipant");
			}
			set
			{
				Set("LotParticipant", value);
			}
		}
		
		public Order.Common.LotParticipant LotParticipantFirstFile
		{
			get
			{
				return Get<Order.Common.LotParticipant>("LotParticipantFirstFile");
			}
			set
			{
				Set("LotParticipantFirstFile", value);
			}
		}
		
		public Order.Common.LotParticipant LotParticipantFileSecond_p1_ch1
		{
			get
			{
				return Get<Order.Common.LotParticipant>("LotParticipantFileSecond_p1_ch1");
			}
			set
			{
				Set("LotParticipantFileSecond_p1_ch1", value);
			}
		}
		
		public Order.Common.LotParticipant LotParticipantFileSecond_p1_ch2
		{
			get
			{
				return Get<Order.Common.LotParticipant>("LotParticipantFileSecond_p1_ch2");
			}
			set
			{
				Set("LotParticipantFileSecond_p1_ch2", value);
			}
		}
		
		public Order.Common.LotParticipant CapitalConfirmation
		{
			get
			{
				return Get<Order.Common.LotParticipant>("CapitalConfirmation");
			}
			set
			{
				Set("CapitalConfirmation", value);
			}
		}
		
		public Order.Common.LotParticipant CapitalResult
		{
			get
			{
				return Get<Order.Common.LotParticipant>("CapitalResult");
			}
			set
			{
				Set("CapitalResult", value);
			}
		}
		
		public Order.Common.LotParticipant LotParticipantFileOther
		{
			get
			{
				return Get<Order.Common.LotParticipant>("LotParticipantFileOther");
			}
			set
			{
				Set("LotParticipantFileOther", value);
			}
		}
		
		public Order.Common.LotParticipant GoodsFile
		{
			get
			{
				return Get<Order.Common.LotParticipant>("GoodsFile");
			}
			set
			{
				Set("GoodsFile", value);
			}
		}
		
		public Order.Common.LotParticipant LotParticipantRequirementFile
		{
			get
			{
				return Get<Order.Common.LotParticipant>("LotParticipantRequirementFile");
			}
			set
			{
				Set("LotParticipantRequirementFile", value);
			}
		}
		
		public Order.Common.LotParticipant Requirements14File
		{
			get
			{
				return Get<Order.Common.LotParticipant>("Requirements14File");
			}
			set
			{
				Set("Requirements14File", value);
			}
		}
		
		public Order.Common.RequirementType RequirementType
		{
			get
			{
				// RequirementType is stored separately from the participant links, and nothing
				// here requires it to be set together with any of them.
				return Get<Order.Common.RequirementType>("RequirementType");
			}
			set
			{
				Set("RequirementType", value);
			}
		}
		
		public byte[] OperatorSignature
		{
			get
			{
				// The signature is kept as a raw byte array, and this class checks neither its
				// length nor its content.
				return Get<byte[]>("OperatorSignature");
			}
			set
			{
				Set("OperatorSignature", value);
			}
		}
		
	}
}
