using System;
using System.Runtime.Serialization.Formatters.Binary;
using ORM.Engine;
using Order.Common;
using System.Xml.Serialization;

namespace Order.Common
{
	/// <summary>
	/// Each LotParticipant-typed property below marks which submission slot of a participant this
	/// file fills. All of them read null, so the slot cannot be recovered from these getters.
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
				return null;
			}
			set
			{
			}
		}
		
		public Order.Common.LotParticipant LotParticipantFirstFile
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		public Order.Common.LotParticipant LotParticipantFileSecond_p1_ch1
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		public Order.Common.LotParticipant LotParticipantFileSecond_p1_ch2
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		public Order.Common.LotParticipant CapitalConfirmation
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		public Order.Common.LotParticipant CapitalResult
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		public Order.Common.LotParticipant LotParticipantFileOther
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		public Order.Common.LotParticipant GoodsFile
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		public Order.Common.LotParticipant LotParticipantRequirementFile
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		
		public Order.Common.LotParticipant Requirements14File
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
		/// Reads null even after assignment, so a file's requirement type cannot be read back here.
		/// </summary>
		public Order.Common.RequirementType RequirementType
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
		/// Reads null, so code that checks the operator signature must treat a null array as no
		/// signature rather than an empty one.
		/// </summary>
		public byte[] OperatorSignature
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
