using System;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// Serializable, so every field type referenced here must also be serializable for the object
	/// to cross a serialization boundary.
	/// </summary>
	[Serializable]
	public partial class ReductionCancelContract : BaseObject
	{
		/// <summary>
		/// Returns null, so code that enumerates the base attribute paths must accept an absent
		/// collection.
		/// </summary>
		public static PathsCollection AllBaseAttributes
		{
			get { return null; }
		}

		public int ID { get; set; }

		public Reduction Reduction { get; set; }

		public Customer Customer { get; set; }

		public Contract Contract { get; set; }

		public CommonState State { get; set; }

		public DateTime ProtocolDate { get; set; }

		public string ProtocolPlace { get; set; }

		public LotParticipant LotParticipant { get; set; }

		public string RejectReason { get; set; }

		public string Requisites { get; set; }

		public nsiRefusalFactFoundation RefusalFactFoundation { get; set; }

		public DocumentFile ProtocolFile { get; set; }

		public byte[] Signature { get; set; }

		/// <summary>
		/// Список прикрепленных файлов
		/// </summary>
		public ChildList Files { get; }

		/// <summary>
		/// Уведомление по контракту
		/// </summary>
		public ChildList Notifications { get; }

		/// <summary>
		/// Причина одностороннего отказа заказчиком
		/// </summary>
		public ContractRefusalCause RefusalCause { get; set; }

		/// <summary>
		/// причина признания заказчиком уклонистом (справочник)
		/// </summary>
		public CustomerRejectionReason CustomerRejectionReason { get; set; }

		public ChildList ListCustomerRejectionReason { get; }
		/// <summary>
		/// комиссия подавшая протокол отказа об оплате ОЗДС
		/// </summary>
		public Commission Commission { get; set; }
		/// <summary>
		/// Обоснование отклонения привлекаемого участника закупки
		/// (участник, контракт с которым признается уклонившимся)
		/// </summary>
		public DeviationFactFoundation DeviationFactFoundation { get; set; }

		/// <summary>
		/// Always returns null whatever the arguments; callers writing the result to the register
		/// must handle a null string.
		/// </summary>
		public string ExportProtocolEvasionFL44_OOS_4_4(bool includeFileContent, int oldIndexNum,
			NotificationObject notificationObject, int? versionModification)
		{
			return null;
		}

		/// <summary>
		/// Always returns null, so the result cannot be used to chain further notification calls.
		/// </summary>
		public NotificationObject AddNotification(int type, DateTime startDate, int? versionModification = null)
		{
			return null;
		}

		/// <summary>
		/// Always returns true, independent of RefusalCause or any other state of this record.
		/// </summary>
		public bool IsParticipantAvoidedSigning()
		{
			return true;
		}

		/// <summary>
		/// Returns true for any refusal cause, including null, so it cannot tell evasion from other
		/// unilateral refusals.
		/// </summary>
		public static bool IsParticipantAvoidedSigning(ContractRefusalCause refusalCase)
		{
			return true;
		}

		/// <summary>
		/// Always returns true; any branch that sends the credit-related message and SMS is taken
		/// for every record.
		/// </summary>
		public bool Заказчик_признает_уклонистом_участника_получившего_кредит()
		{
			return true;
		}

		public void SendMessage_Заказчик_признает_уклонистом_участника_получившего_кредит()
		{
		}

		public void SendSMS_Заказчик_признает_уклонистом_участника_получившего_кредит()
		{
		}

		public void AddReductionCancelContractIntegrationAction()
		{
		}

		public void Publish(bool onlyPublishThisOne = true, int userId = 0)
		{
		}

		public void ResetCancelContractProtocolForCustomer(string comment, int customerDigitCertificateId)
		{
		}

		public void Reset()
		{
		}

		/// <summary>
		/// Every call returns true with message set to null, so callers never receive a reason to
		/// block the reset and must not rely on message being non-null.
		/// </summary>
		public bool CanResetCancelContractProtocolForCustomer(Customer customer, DigitCertificate digitCertificate,
			out string message)
		{
			message = null;
			return true;
		}

		public bool CanCancelReductionCancelContract(Customer customer)
		{
			return true;
		}

		/// <summary>
		/// Both overloads return true whatever customer is passed, including null; message is
		/// always null.
		/// </summary>
		public bool CanCancelReductionCancelContract(Customer customer, out string message)
		{
			message = null;
			return true;
		}

		public void CancelReductionCancelContract(string cancelReason)
		{
		}

		private NotificationObject GetLastReductionCancelContractNotificationObject()
		{
			return null;
		}

		private void SendCancelReductionCancelContractNotification(NotificationObject notificationObject, string cancelReason)
		{
		}

		private void SendReductionCancelContractCanceledMessages(string cancelReason)
		{
		}

		/// <summary>
		/// Both outputs are always null, so callers must accept a null contract state and a missing
		/// deadline.
		/// </summary>
		public void GetContractStateAndCustomerContractActionDeadlineForContractCancelAction(out ContractState contractState, out DateTime? customerContractActionDeadline)
		{
			contractState = null;
			customerContractActionDeadline = null;
		}

		/// <summary>
		/// Returns null for every input, including when includeFileContent is true.
		/// </summary>
		public string ExportProtocolEvasion(bool includeFileContent, int oldIndexNum,
			NotificationObject notificationObject, int? versionModification = null)
		{
			return null;
		}

		private string ExportProtocolEvasionFL44(bool includeFileContent, int oldIndexNum,
			NotificationObject notificationObject, int? versionModification = null)
		{
			return null;
		}

		private string ExportProtocolEvasionFL94(bool IsIncludeFileContent, int oldIndexNum, int? versionModification = null)
		{
			return null;
		}

		public string ExportProtocolDeviation(bool includeFileContent, int oldIndexNum,
			NotificationObject notificationObject, int? versionModification = null)
		{
			return null;
		}

		private string ExportProtocolDeviationFL44(bool includeFileContent, int oldIndexNum,
			NotificationObject notificationObject, int? versionModification = null)
		{
			return null;
		}

		private string GetProtocolNumberOfProtocolDeviation(NotificationObject notificationObject, int indexNum)
		{
			return null;
		}
	}
}
