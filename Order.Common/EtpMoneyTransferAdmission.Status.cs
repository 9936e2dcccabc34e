using System;

namespace Order.Common
{
	/// <summary>Whether the sending platform is admitted to transfer money to the receiving one.</summary>
	public enum EtpMoneyTransferAdmissionStatus
	{
		Admitted = 1,
		Denied = 2,
		Deleted = 3
	}

	public partial class EtpMoneyTransferAdmission
	{
		public EtpMoneyTransferAdmissionStatus Status { get; set; }
	}
}
