using System;
using System.Collections;
using System.Linq;
using ORM.Engine;
using Order.Common.Helpers;
using MessageFactory = Order.Common.MessageObject.Common.Contract.Factories.MessageFactory;

namespace Order.Common
{
	/// <summary>
	/// Serializable, so every field type referenced here must also be serializable for the object
	/// to cross a serialization boundary.
	/// </summary>
	[Serializable]
	public partial class ReductionCancelContract : BaseObject
	{
		public static PathsCollection AllBaseAttributes
		{
			get { return typeof(ReductionCancelContract).GetAllAttributes(); }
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
		/// Протокол признания участника уклонившимся (44-ФЗ, схема ООС 4.4)
		/// </summary>
		public string ExportProtocolEvasionFL44_OOS_4_4(bool includeFileContent, int oldIndexNum,
			NotificationObject notificationObject, int? versionModification)
		{
			return ExportProtocol("fcsProtocolEvasion", includeFileContent, oldIndexNum, notificationObject, versionModification,
				RefusalFactFoundation != null ? RefusalFactFoundation.Name : null);
		}

		/// <summary>
		/// The notice of the given type about the protocol's contract, for its participant and customer.
		/// </summary>
		public NotificationObject AddNotification(int type, DateTime startDate, int? versionModification = null)
		{
			Notification notification = Notifications.Add<Notification>();
			notification.Message = MessageFactory.Create(Contract, type, Contract.Participant, Customer, startDate, versionModification);

			var notificationObject = new NotificationObject(notification);
			notificationObject.ReductionCancelContract = this;
			notificationObject.Contract = Contract;
			notificationObject.Reduction = Reduction;
			notificationObject.Type = type;
			return notificationObject;
		}

		/// <summary>
		/// The refusal's cause is one of the causes that declare the participant an evader.
		/// </summary>
		public bool IsParticipantAvoidedSigning()
		{
			return IsParticipantAvoidedSigning(RefusalCause);
		}

		/// <summary>
		/// The cause declares the participant an evader (94-ФЗ ч.11 ст.41.12, 44-ФЗ ст.70, 44-ФЗ ч.5 ст.96);
		/// the other causes are unilateral refusals, and no cause is neither.
		/// </summary>
		public static bool IsParticipantAvoidedSigning(ContractRefusalCause refusalCase)
		{
			return refusalCase != null && new[]
			{
				ContractRefusalCause.Признать_уклонистом_в_соответствии_с_ч_11_ст_41_12_94_ФЗ,
				ContractRefusalCause.В_связи_с_признанием_участника_аукциона_уклонившимся_от_заключения_контракта_на_основании_ст_70_44_ФЗ,
				ContractRefusalCause.В_связи_с_признанием_участника_аукциона_уклонившимся_от_заключения_контракта_на_основании_части_5_статьи_96_Закона_44_ФЗ_непредоставление_обеспечения_исполнения_контракта
			}.Any(c => c != null && c.ID == refusalCase.ID);
		}

		/// <summary>
		/// The participant declared an evader got a credit for the procedure (its credit request has a credit).
		/// </summary>
		public bool Заказчик_признает_уклонистом_участника_получившего_кредит()
		{
			return IsParticipantAvoidedSigning() && LotParticipant != null
				&& SearchByAttributes<CreditRequest>(new Hashtable { { "LotParticipant", LotParticipant } }).Any(r => r.Credit != null);
		}

		public void SendMessage_Заказчик_признает_уклонистом_участника_получившего_кредит()
		{
			Contract.AddNotification(MessageFactory.Create(Contract, MessageFactory.Contract_ParticipantWithCreditAvoidedSigning,
				LotParticipant.Participant, Customer, SessionContext.GetTimestamp()));
			Contract.Save();
		}

		public void SendSMS_Заказчик_признает_уклонистом_участника_получившего_кредит()
		{
			var notificationObject = new NotificationObject();
			notificationObject.ReductionCancelContract = this;
			notificationObject.Participant = LotParticipant.Participant;
			notificationObject.NotificationKindCode = NotificationKind.BY_PARTICIPANT_WITH_CREDIT_AVOIDED_SIGNING_CODE;
			notificationObject.ScheduledSendDate = DateTime.UtcNow;
			notificationObject.CreateDate = SessionContext.GetTimestamp();
			notificationObject.Save();

			// Отправляем СМС и почтовые сообщения
			ClientHelper.Note();
		}

		/// <summary>
		/// Records in the procedure's integration log that the refusal protocol was created.
		/// </summary>
		public void AddReductionCancelContractIntegrationAction()
		{
			var action = new ReductionIntegrationAction();
			action.Reduction = Reduction;
			action.ActionType = ReductionIntegrationActionType.Создание_протокола_отказа_от_контракта;
			action.ActionDate = SessionContext.GetTimestamp();
			action.ObjectID = ID;
			action.Save();
		}

		/// <summary>
		/// Places the protocol and records the refusal on its contract (by the user, when one is given);
		/// unless onlyPublishThisOne, the refusals of the participant's other contracts follow.
		/// </summary>
		public void Publish(bool onlyPublishThisOne = true, int userId = 0)
		{
			State = CommonState.ByName(CommonState.PLACED_STATE);
			DatePublish = SessionContext.GetTimestamp();
			ContractStateBeforeRefusal = ContractStateBeforeRefusal ?? Contract.ContractState;
			Save();

			ContractState contractState;
			DateTime? customerContractActionDeadline;
			GetContractStateAndCustomerContractActionDeadlineForContractCancelAction(out contractState, out customerContractActionDeadline);

			var action = Contract.AddAction(IsParticipantAvoidedSigning() ? ContractActionType.ParticipantAvoidedSigning : ContractActionType.ContractCancel,
				RejectReason, contractState);
			action.AdditionalDate = customerContractActionDeadline;
			if (userId != 0)
			{
				action.User = LoadObject<User>(userId);
			}
			Contract.Save();

			AddNotification(MessageFactory.Contract_ReductionCancelContractPublished, DatePublish.Value).Save();
			AddReductionCancelContractIntegrationAction();
			CalendarEvent.ReductionCancelContractPublished(this);

			Reduction.CreateAndPublishReductionCancelContractsForAllContracts(this, onlyPublishThisOne, userId);
		}

		/// <summary>
		/// The customer takes back the placed protocol with a comment, signed by its certificate.
		/// </summary>
		public void ResetCancelContractProtocolForCustomer(string comment, int customerDigitCertificateId)
		{
			var digitCertificate = LoadObject<DigitCertificate>(customerDigitCertificateId);

			string message;
			if (!CanResetCancelContractProtocolForCustomer(Customer, digitCertificate, out message))
			{
				throw new InvalidOperationException(message);
			}

			Reset();

			var notificationObject = AddNotification(MessageFactory.Contract_ReductionCancelContractCanceled, SessionContext.GetTimestamp());
			notificationObject.Comment = comment;
			notificationObject.Save();
		}

		/// <summary>
		/// Returns the protocol to its forming: it is no longer placed.
		/// </summary>
		public void Reset()
		{
			State = CommonState.Формирование;
			DatePublish = null;
			Save();
		}

		public bool CanResetCancelContractProtocolForCustomer(Customer customer, DigitCertificate digitCertificate,
			out string message)
		{
			if (!CanCancelReductionCancelContract(customer, out message))
			{
				return false;
			}

			if (digitCertificate == null)
			{
				message = "Не указан сертификат заказчика";
				return false;
			}

			return true;
		}

		public bool CanCancelReductionCancelContract(Customer customer)
		{
			string message;
			return CanCancelReductionCancelContract(customer, out message);
		}

		/// <summary>
		/// Only the protocol's own customer may take back the protocol, and only once it is placed.
		/// </summary>
		public bool CanCancelReductionCancelContract(Customer customer, out string message)
		{
			message = null;

			if (customer == null || Customer == null || customer.ID != Customer.ID)
			{
				message = "Протокол отказа от заключения контракта может отменить только заказчик, разместивший его";
			}
			else if (State == null || State.Name != CommonState.PLACED_STATE)
			{
				message = "Протокол отказа от заключения контракта не размещен";
			}

			return message == null;
		}

		/// <summary>
		/// Cancels the refusal: the registry and the parties are told why, and the refusal is taken off its contract.
		/// </summary>
		public void CancelReductionCancelContract(string cancelReason)
		{
			SendCancelReductionCancelContractNotification(GetLastReductionCancelContractNotificationObject(), cancelReason);
			SendReductionCancelContractCanceledMessages(cancelReason);

			Contract.Отменить_отказ_от_заключения(cancelReason);
		}

		private NotificationObject GetLastReductionCancelContractNotificationObject()
		{
			return SearchByAttributes<NotificationObject>(new Hashtable { { "ReductionCancelContract", this } })
				.OrderBy(n => n.CreateDate)
				.LastOrDefault();
		}

		/// <summary>
		/// A protocol that was never notified needs no notice of its cancellation.
		/// </summary>
		private void SendCancelReductionCancelContractNotification(NotificationObject notificationObject, string cancelReason)
		{
			if (notificationObject == null)
			{
				return;
			}

			var cancelNotification = AddNotification(MessageFactory.Contract_ReductionCancelContractCanceled, SessionContext.GetTimestamp());
			cancelNotification.Comment = cancelReason;
			cancelNotification.Parametr = notificationObject.ID.ToString();
			cancelNotification.Save();
		}

		private void SendReductionCancelContractCanceledMessages(string cancelReason)
		{
			var now = SessionContext.GetTimestamp();
			foreach (var message in new[]
			{
				MessageFactory.Create(Contract, MessageFactory.Contract_ReductionCancelContractCanceled, null, Customer, now),
				MessageFactory.Create(Contract, MessageFactory.Contract_ReductionCancelContractCanceled, Contract.Participant, null, now)
			})
			{
				message.MessageText += ". " + cancelReason;
				Contract.AddNotification(message);
			}
			Contract.Save();
		}

		/// <summary>
		/// The contract's state after the refusal (the evader's one or the refusal's) and the customer's deadline,
		/// counted from the publication, to act on the contract then.
		/// </summary>
		public void GetContractStateAndCustomerContractActionDeadlineForContractCancelAction(out ContractState contractState, out DateTime? customerContractActionDeadline)
		{
			contractState = IsParticipantAvoidedSigning()
				? ContractState.Участник_признан_уклонившимся_от_подписания
				: ContractState.Отказ_от_заключения_контракта;
			customerContractActionDeadline = DatePublish.HasValue ? Contract.GetCustomerDeadline(DatePublish.Value) : (DateTime?)null;
		}

		/// <summary>
		/// Выгрузка протокола признания участника уклонившимся: по 94-ФЗ, если причина отказа по нему, иначе по 44-ФЗ
		/// </summary>
		public string ExportProtocolEvasion(bool includeFileContent, int oldIndexNum,
			NotificationObject notificationObject, int? versionModification = null)
		{
			if (RefusalCause != null && RefusalCause.FederalLaw != null && RefusalCause.FederalLaw == FederalLaw.ФЗ94)
			{
				return ExportProtocolEvasionFL94(includeFileContent, oldIndexNum, versionModification);
			}

			return ExportProtocolEvasionFL44(includeFileContent, oldIndexNum, notificationObject, versionModification);
		}

		private string ExportProtocolEvasionFL44(bool includeFileContent, int oldIndexNum,
			NotificationObject notificationObject, int? versionModification = null)
		{
			return ExportProtocolEvasionFL44_OOS_4_4(includeFileContent, oldIndexNum, notificationObject, versionModification);
		}

		private string ExportProtocolEvasionFL94(bool IsIncludeFileContent, int oldIndexNum, int? versionModification = null)
		{
			return ExportProtocol("protocolEvasion", IsIncludeFileContent, oldIndexNum, null, versionModification,
				RefusalCause != null ? RefusalCause.Name : null);
		}

		/// <summary>
		/// Выгрузка протокола отстранения участника (только 44-ФЗ)
		/// </summary>
		public string ExportProtocolDeviation(bool includeFileContent, int oldIndexNum,
			NotificationObject notificationObject, int? versionModification = null)
		{
			return ExportProtocolDeviationFL44(includeFileContent, oldIndexNum, notificationObject, versionModification);
		}

		private string ExportProtocolDeviationFL44(bool includeFileContent, int oldIndexNum,
			NotificationObject notificationObject, int? versionModification = null)
		{
			return ExportProtocol("fcsProtocolDeviation", includeFileContent, oldIndexNum, notificationObject, versionModification,
				DeviationFactFoundation != null ? DeviationFactFoundation.Name : null,
				GetProtocolNumberOfProtocolDeviation(notificationObject, oldIndexNum));
		}

		/// <summary>
		/// Номер протокола: номер процедуры и номер выгрузки (уведомления, если оно есть)
		/// </summary>
		private string GetProtocolNumberOfProtocolDeviation(NotificationObject notificationObject, int indexNum)
		{
			return string.Format("{0}-{1}", Reduction.Number, notificationObject != null ? notificationObject.ID : indexNum);
		}

		/// <summary>
		/// Протокол в выгрузке ООС: сведения процедуры, протокола и участника, основание отказа, печатная форма и файлы
		/// </summary>
		private string ExportProtocol(string tag, bool includeFileContent, int oldIndexNum, NotificationObject notificationObject,
			int? versionModification, string foundation, string protocolNumber = null)
		{
			var xml = ReductionEFExport.Begin(tag, Reduction, oldIndexNum, notificationObject, versionModification);
			ReductionEFExport.Element(xml, "protocolNumber", protocolNumber);
			ReductionEFExport.Element(xml, "protocolDate", ProtocolDate == DateTime.MinValue ? null : ProtocolDate.ToString("yyyy-MM-ddTHH:mm:ss"));
			ReductionEFExport.Element(xml, "place", ProtocolPlace);
			ReductionEFExport.Element(xml, "journalNumber", LotParticipant != null ? LotParticipant.BidNumber.ToString() : null);
			ReductionEFExport.Element(xml, "foundation", foundation);
			ReductionEFExport.Element(xml, "reason", RejectReason);
			ReductionEFExport.AppendFiles(xml, includeFileContent, "printForm", ProtocolFile);
			ReductionEFExport.AppendFiles(xml, includeFileContent, "attachments", Files.OfType<DocumentFile>().ToArray());
			return ReductionEFExport.End(xml, tag);
		}
	}
}
