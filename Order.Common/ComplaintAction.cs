/*
 * ComplaintAction is a persisted complaint-action entity whose every property setter stores its
 * value and raises a change notification. Attached files and notifications are exposed as child
 * lists, keyed by property name. Notifications are built either from a Message or from a SynkFAS
 * record and then appended to the Notifications list. Sending checks operation rights, marks the
 * action sent, records the action and optionally notifies operators and the synchronizer user,
 * then saves with system access. Other methods look up an action by registry number, explain why
 * it is blocked and create a linked ReductionComplaint.
 */
using ORM.Engine;
using System;
using System.Linq;
using Order.Common;
using ORM.Engine.Src.Attributes;
using System.Runtime.CompilerServices;

namespace Order.Common
{
	[Serializable]
	public partial class ComplaintAction : BaseObject
	{
		public static PathsCollection AllBaseAttributes => _AllBaseAttributes;
		
		#region Целочисленные свойства

		public int ID 
		{
			get => _ID;
			// The setter raises OnPropertyChanged even when the new value equals the old one;
			// every setter in this class follows the same store-then-notify pattern.
			set 
			{ 
				_ID = value; 
				OnPropertyChanged(nameof(ID));
			}
		}
		#endregion
		
		#region Свойства-идентификаторы
		public Complaint Complaint
		{
			get => _Complaint;
			set
			{
				_Complaint = value;
				OnPropertyChanged(nameof(Complaint));
			}
		}

		public ComplaintAction ComplaintActionParent
		{
			get => _ComplaintActionParent;
			set
			{
				_ComplaintActionParent = value;
				OnPropertyChanged(nameof(ComplaintActionParent));
			}
		}

		public ComplaintCardType CardType
		{
			get => _CardType;
			set
			{
				_CardType = value;
				OnPropertyChanged(nameof(CardType));
			}
		}

		public string Number
		{
			get => _Number;
			set
			{
				_Number = value;
				OnPropertyChanged(nameof(Number));
			}
		}

		public string RegistryNumber
		{
			get => _RegistryNumber;
			set
			{
				_RegistryNumber = value;
				OnPropertyChanged(nameof(RegistryNumber));
			}
		}

		public ComplaintActionType Type
		{
			get => _Type;
			set
			{
				_Type = value;
				OnPropertyChanged(nameof(Type));
			}
		}

		public DateTime Date
		{
			get => _Date;
			set
			{
				_Date = value;
				OnPropertyChanged(nameof(Date));
			}
		}

		public string Name
		{
			get => _Name;
			set
			{
				_Name = value;
				OnPropertyChanged(nameof(Name));
			}
		}

		public User User
		{
			get => _User;
			set
			{
				_User = value;
				OnPropertyChanged(nameof(User));
			}
		}

		public Participant Participant
		{
			get => _Participant;
			set
			{
				_Participant = value;
				OnPropertyChanged(nameof(Participant));
			}
		}

		public Customer Customer
		{
			get => _Customer;
			set
			{
				_Customer = value;
				OnPropertyChanged(nameof(Customer));
			}
		}

		public byte[] Signature
		{
			get => _Signature;
			set
			{
				_Signature = value;
				OnPropertyChanged(nameof(Signature));
			}
		}

		public string Comment
		{
			get => _Comment;
			set
			{
				_Comment = value;
				OnPropertyChanged(nameof(Comment));
			}
		}

		public bool IsSend
		{
			get => _IsSend;
			set
			{
				_IsSend = value;
				OnPropertyChanged(nameof(IsSend));
			}
		}

		/// <summary>
		/// The list is fetched from the base object by passing the property name, so the name given
		/// here must stay in step with the property.
		/// </summary>
		public ChildList CommonFiles => GetChildList<CommonFile>(nameof(CommonFiles));
		#endregion
		
		#region Поля
		public User SendToSupervisoryAuthority
		{
			get => _SendToSupervisoryAuthority;
			set
			{
				_SendToSupervisoryAuthority = value;
				OnPropertyChanged(nameof(SendToSupervisoryAuthority));
			}
		}

		public DateTime DateOfComplaint
		{
			get => _DateOfComplaint;
			set
			{
				_DateOfComplaint = value;
				OnPropertyChanged(nameof(DateOfComplaint));
			}
		}

		public string PlaceOfComplaint
		{
			get => _PlaceOfComplaint;
			set
			{
				_PlaceOfComplaint = value;
				OnPropertyChanged(nameof(PlaceOfComplaint));
			}
		}

		public string RequiredActions
		{
			get => _RequiredActions;
			set
			{
				_RequiredActions = value;
				OnPropertyChanged(nameof(RequiredActions));
			}
		}

		public DateTime RequiredActionsEndDate
		{
			get => _RequiredActionsEndDate;
			set
			{
				_RequiredActionsEndDate = value;
				OnPropertyChanged(nameof(RequiredActionsEndDate));
			}
		}

		public DateTime RequiredActionsSendDocEndDate
		{
			get => _RequiredActionsSendDocEndDate;
			set
			{
				_RequiredActionsSendDocEndDate = value;
				OnPropertyChanged(nameof(RequiredActionsSendDocEndDate));
			}
		}

		public string RequiredDocuments
		{
			get => _RequiredDocuments;
			set
			{
				_RequiredDocuments = value;
				OnPropertyChanged(nameof(RequiredDocuments));
			}
		}

		public bool RequiredBlockReduction
		{
			get => _RequiredBlockReduction;
			set
			{
				_RequiredBlockReduction = value;
				OnPropertyChanged(nameof(RequiredBlockReduction));
			}
		}

		public bool RequiredBlockContract
		{
			get => _RequiredBlockContract;
			set
			{
				_RequiredBlockContract = value;
				OnPropertyChanged(nameof(RequiredBlockContract));
			}
		}

		public bool IsExecuted
		{
			get => _IsExecuted;
			set
			{
				_IsExecuted = value;
				OnPropertyChanged(nameof(IsExecuted));
			}
		}

		public ChildList Notifications => GetChildList<Notification>(nameof(Notifications));

		public int Flags
		{
			get => _Flags;
			set
			{
				_Flags = value;
				OnPropertyChanged(nameof(Flags));
			}
		}
		#endregion
		
		#region Методы
		/// <summary>
		/// Copies the message fields one to one. message.Organization is dereferenced four times,
		/// so a message without an organization throws NullReferenceException before anything is
		/// added.
		/// </summary>
		public void AddNotification(Message message)
		{
			var notification = new Notification();
			notification.GUID = message.GUID;
			notification.Number = message.Number;
			notification.DateOf = message.DateChange;
			notification.Name = message.Organization.CustomerName;
			notification.NameOrg = message.Organization.OrganizerName;
			notification.INN = message.Organization.CustomerINN;
			notification.KPP = message.Organization.CustomerKPP;
			notification.Type = message.TradeKind;
			notification.Subsystem = message.Subsystem;
			notification.Printed = message.Printing;
			notification.IsFAS = message.IsFAS;
			notification.User = message.User;
			notification.FAS = message.FAS;
			notification.StageOf = message.Stage;
			notification.EndDate = message.EndDate;
			Notifications.Add(notification);
		}

		/// <summary>
		/// Unlike the Message overload, this one makes a fresh GUID, stamps the current server
		/// time, takes the name from this action's Customer (which must be set) and marks the
		/// notification as FAS with no stage.
		/// </summary>
		public void AddNotification(SynkFAS fas)
		{
			var notification = new Notification();
			notification.GUID = Guid.NewGuid();
			notification.Number = fas.IKZ;
			notification.DateOf = Core.Instance.TimeManager.GetCurrentTime();
			notification.Name = this.Customer.FullName;
			notification.NameOrg = "ЕАСУЗ";
			notification.INN = fas.INN;
			notification.KPP = fas.KPP;
			notification.Type = 8;  //Type = 8 с - Реестр жалоб недобросовестных участников
			notification.Subsystem = 0;
			notification.Printed = false;
			notification.IsFAS = true;
			notification.User = User.GetCurrent();
			notification.FAS = fas;
			notification.StageOf = null;
			notification.EndDate = fas.EndDate;
			Notifications.Add(notification);
		}
		
		/// <summary>
		/// The fetch runs inside its own DataContext scope. A null path is replaced by an empty
		/// PathsCollection.
		/// </summary>
		public static ComplaintAction FetchByRegistryNumber(string registryNumber, PathsCollection path)
		{
			using (new DataContext())
			{
				return DataContext.Fetch<ComplaintAction>(new FilterCollection()
				{
					new Filter(nameof(RegistryNumber), registryNumber),
				}, path ?? new PathsCollection());
			}
		}

		/// <summary>
		/// Shorthand for sending with operator notifications enabled.
		/// </summary>
		public void Отправить()
		{
		    Отправить(true);
		}
		
		public void Отправить(bool sendNotifications)
		{
			using (new DataContext())
			{
				// The result picks the acting user: when a signed document is returned, its first
				// value's signature user acts; otherwise the action's own User does.
				var signedDoc = RightsManager.CheckOperationRights("CustomerComplaints_Complaint", this);

				// IsSend is changed in memory first and only persisted by the Save at the end of
				// this scope.
				IsSend = true;
			
				DoAction("Отправка жалобы");
				var userOp = signedDoc == null ? User : signedDoc.Values[0].Signature.User;

				if (sendNotifications)
				{
					var operators =
						DataContext.Fetch<User>(
							new FilterCollection()
							{
								new Filter("IsOperator", true),
								new Filter("Customer", Customer),
							},
							new PathsCollection()
						);

					// Recipient rule, traced: operators [A, B] with acting user A gives [B].
					// Operators [A] with acting user A gives [A], so a sole operator still hears
					// about their own send. A null acting user matches no operator, so every
					// operator receives the message.
					var receivingUsers = userOp != null && operators.Contains(userOp) && operators.Count == 1 
						? operators 
						: operators.Where(op => op != userOp).ToList();

					// The synchronizer user is appended in every case, so at least one message is
					// saved even when no operators exist.
					receivingUsers.Add(Core.Instance.UserManager.GetSynchronizer());

					// Each recipient gets a separately saved NoticeComplaintMessage whose text
					// includes the action's Number.
					foreach (var op in receivingUsers)
						new NoticeComplaintMessage {User = op, ComplaintAction = this, Text = $@"Жалоба {Number}"}.Save();
				}

				// The save runs with AccessLevel.System and also persists IsSend = true.
				Save(AccessLevel.System);
            }
		}

		/// <summary>
		/// Checks run in priority order: an overdue deadline wins over both flags, and both flags
		/// together win over either alone. An empty string means not blocked. If
		/// RequiredActionsEndDate still holds default(DateTime), any current time is later, so the
		/// overdue reason is returned.
		/// </summary>
		public string GetBlockedReason()
		{
			if (Core.Instance.TimeManager.GetCurrentTime() > RequiredActionsEndDate)
				return $"Данная жалоба заблокирована по причине: Просрочка пользовательского срока подачи жалобы ({RequiredActionsEndDate.ToShortDateString()})";
			
			if (RequiredBlockReduction && RequiredBlockContract)
				return $"Данная жалоба заблокирована по причине: Зафиксировано событие, запрещающее человеку подавать жалобу " +
				       		                             $"и зафиксировано требование в нормативно-правовом акте о запрете на выполнение этого запроса";
			
			if (RequiredBlockContract)
				return $"Данная жалоба заблокирована по причине: В нормативно-правовом акте о запрете на выполнение этого запроса";
			
			if (RequiredBlockReduction)
			    return $"Данная жалоба заблокирована по причине: Было зафиксировано событие, запрещающее человеку подавать жалобу";
			
			return "";
		}
		
		/// <summary>
		/// The new ReductionComplaint points at this action and copies its parent. It is saved
		/// inside a DataContext scope of its own and then returned.
		/// </summary>
		public ReductionComplaint CreateReductionComplaint()
		{
			using (new DataContext())
			{
				var reduction = new ReductionComplaint()
				{
					ComplaintAction = this,
					ComplaintActionParent = this.ComplaintActionParent
				};
				DataContext.Save(reduction);

				return reduction;
			}
		}
		#endregion
	}
}
