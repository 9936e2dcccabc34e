/*
 * Stores an account transaction that a BaseObject keeps in named slots: each property reads and
 * writes the indexer under a string key, so each key must match the mapped attribute name. Before
 * and After copy an account's Sum and BlockedSum into the nullable snapshot fields around a
 * balance change. Every AddAction overload funnels into the four-argument form, which appends an
 * AccountTransactionAction to History and saves it at once only when asked.
 * IsMoneyTransferAdmitted looks up an admission record for the participant's accounting type, and
 * CancelForReasonMoneyTransferDenied marks the transaction cancelled with a result message.
 */
using System;
using System.Text;
using System.Data;

using ORM.Engine;
using TELSAVEL.Professional.ORM.Engine;
using TELSAVEL.Professional.ORM.Engine.Attributes;

namespace Order.Common
{
	[Serializable]
	[CommonTableName(SelectTableName = "Ord_V_ACCOUNT_TRANSACTIONS_SRC")]
	public class AccountTransaction : BaseObject
	{
		
		/// <summary>
		/// Для вынесения имен атрибутов объекта
		/// </summary>
		public static PathsCollection AllAttributesForService
		{
			get
			{
				// Built anew by TypeHelper on each get rather than held in a field of this class.
				return TELSAVEL.Professional.ORM.Engine.Utils.TypeHelper.GetAllAttributesByType(typeof(AccountTransaction));
			}
		}

		public int ID
		{
			// Unboxing cast: if the slot holds null or a value that is not an int, the getter
			// throws, so read ID only after it has been set or loaded.
			get { return (int)this["ID"]; }
			set { this["ID"] = value; }
		}

		public Account Account
		{
			get { return (Account)this["Account"]; }
			set { this["Account"] = value; }
		}

		public Account DestinationAccount
		{
			get { return (Account)this["DestinationAccount"]; }
			set { this["DestinationAccount"] = value; }
		}

		public decimal Sum
		{
			get { return (decimal)this["Sum"]; }
			set { this["Sum"] = value; }
		}

		public AccountTransactionType Type
		{
			get { return (AccountTransactionType)this["Type"]; }
			set { this["Type"] = value; }
		}

		public AccountTransactionState State
		{
			get { return (AccountTransactionState)this["State"]; }
			set { this["State"] = value; }
		}

		public DateTime ActionDate
		{
			get { return (DateTime)this["ActionDate"]; }
			set { this["ActionDate"] = value; }
		}

		public DateTime CreateDate
		{
			get { return (DateTime)this["CreateDate"]; }
			set { this["CreateDate"] = value; }
		}

		public string Comment
		{
			get { return (string)this["Comment"]; }
			set { this["Comment"] = value; }
		}

		public string ResultComment
		{
			get { return (string)this["ResultComment"]; }
			set { this["ResultComment"] = value; }
		}

		public byte[] Signature
		{
			get { return (byte[])this["Signature"]; }
			set { this["Signature"] = value; }
		}

		public LotParticipant LotParticipant
		{
			get { return (LotParticipant)this["LotParticipant"]; }
			set { this["LotParticipant"] = value; }
		}

		public User User
		{
			get { return (User)this["User"]; }
			set { this["User"] = value; }
		}

		public bool HaveProblem
		{
			get { return (bool)this["HaveProblem"]; }
			set { this["HaveProblem"] = value; }
		}

		public DocumentFile DocumentFile
		{
			get { return (DocumentFile)this["DocumentFile"]; }
			set { this["DocumentFile"] = value; }
		}

		/// <summary>
		/// Read-only; actions reach this list through AddAction rather than by replacing the list.
		/// </summary>
		public ChildList History
		{
			get { return (ChildList)this["History"]; }
		}

		public string BankDocumentID
		{
			get { return (string)this["BankDocumentID"]; }
			set { this["BankDocumentID"] = value; }
		}

		public ChildList Notifications
		{
			get { return (ChildList)this["Notifications"]; }
		}

		/// <summary>
		/// Nullable, unlike Sum, so the snapshot can stay empty until Before is called; the cast
		/// from null gives null instead of throwing.
		/// </summary>
		public decimal? BeforeSum
		{
			get { return (decimal?)this["BeforeSum"]; }
			set { this["BeforeSum"] = value; }
		}

		public decimal? BeforeBlockedSum
		{
			get { return (decimal?)this["BeforeBlockedSum"]; }
			set { this["BeforeBlockedSum"] = value; }
		}

		public decimal? AfterSum
		{
			get { return (decimal?)this["AfterSum"]; }
			set { this["AfterSum"] = value; }
		}

		public decimal? AfterBlockedSum
		{
			get { return (decimal?)this["AfterBlockedSum"]; }
			set { this["AfterBlockedSum"] = value; }
		}

		public Reduction Reduction
		{
			get { return (Reduction)this["Reduction"]; }
			set { this["Reduction"] = value; }
		}

		public PaymentRequisites PaymentRequisites
		{
			get { return (PaymentRequisites)this["PaymentRequisites"]; }
			set { this["PaymentRequisites"] = value; }
		}

		public CreditRequest CreditRequest
		{
			get { return (CreditRequest)this["CreditRequest"]; }
			set { this["CreditRequest"] = value; }
		}

		public AccountTransaction ParentTransaction
		{
			get { return (AccountTransaction)this["ParentTransaction"]; }
			set { this["ParentTransaction"] = value; }
		}

		public AccountTransactionInfo AccountTransactionInfo
		{
			get { return (AccountTransactionInfo)this["AccountTransactionInfo"]; }
			set { this["AccountTransactionInfo"] = value; }
		}

		public string CommentHash
		{
			get { return (string)this["CommentHash"]; }
			set { this["CommentHash"] = value; }
		}


		/// <summary>
		/// Добавление нотификации о транзакции, будет сохранена совместно с транзакцией
		/// </summary>
		public void AddNotification(Message message)
		{
			// Only appends to the child list; the summary says the message is stored together with
			// the transaction when that is saved.
			this.Notifications.Add(message);
		}



		/// <summary>
		///  Подписать реквест. 
		/// </summary>
		public void Подписать()
		{
			// Joins the current web user's name with CommentHash and stores the UTF-16 bytes. It
			// needs a live HttpContext with a user, or it throws. Set CommentHash first, since a
			// null hash adds nothing to the name.
			this.Signature = System.Text.Encoding.Unicode.GetBytes(System.Web.HttpContext.Current.User.Identity.Name + this.CommentHash);
		}



		/// <summary>
		/// Внесение транзакции с НЕ подтвержденным лицевым счетом создаст ошибку
		/// </summary>
		public AccountTransactionAction AddAction(string actionType)
		{
			// Same as the full overload with no comment and no immediate save.
			return AddAction(actionType, null, false);
		}
		
		/// <summary>
		/// Внесение транзакции с НЕ подтвержденным лицевым счетом создаст ошибку
		/// </summary>
		public AccountTransactionAction AddAction(string actionType, bool direct_save)
		{
			return AddAction(actionType, null, direct_save);
		}
	
		/// <summary>
		///  Логируем действия с транзакцией
		/// </summary>
		/// <returns></returns>
		public AccountTransactionAction AddAction(string actionType, string comment)
		{
			return AddAction(actionType, comment, false);
		}


		/// <summary>
		///  Логируем действия с транзакцией
		/// </summary>
		/// <returns></returns>
		public AccountTransactionAction AddAction(string actionType, string comment, bool direct_save)
		{
			AccountTransactionAction action = new AccountTransactionAction();
			// Account and User are copied from the transaction at call time, so assign them before
			// logging actions; unset ones are copied as null.
			action.Account = this.Account;
			action.AccountTransaction = this;
			action.Type = actionType;
			action.Comment = comment;
			// Local server time from DateTime.Now, not UTC.
			action.Date = DateTime.Now;
			action.User = this.User;
			// With direct_save false the action is only held in History and is not saved by this
			// method.
			this.History.Add(action);
			// A true flag saves the action right away, separately from any later save of the
			// transaction.
			if (direct_save)
				action.Save();
			return action;
		}
		
		/// <summary>
		/// Перед внесением транзакции
		/// </summary>
		/// <param name="account"></param>
		public void Before (Account account)
		{
			// Call before the balance changes; an account with Sum 1000 and BlockedSum 200 gives
			// BeforeSum 1000 and BeforeBlockedSum 200.
			this.BeforeSum = account.Sum;
			this.BeforeBlockedSum = account.BlockedSum;
		}


		/// <summary>
		/// После внесения транзакции
		/// </summary>
		public void After (Account account)
		{
			// Call after the change; AfterSum minus BeforeSum gives the net change, e.g. 1300 -
			// 1000 = 300.
			this.AfterSum = account.Sum;
			this.AfterBlockedSum = account.BlockedSum;
		}


		public bool IsMoneyTransferAdmitted()
		{
			// No accounting type means no restriction, so the transfer is admitted.
			// LotParticipant, Participant and Entity must all be set, or this line throws.
			if (this.LotParticipant.Participant.Entity.AccountingType.Value == null)
				return true;
			// Filters admissions to this accounting type and leaves out those in Deleted status.
			Criterion criterion = Criterion.Equal("AccountingType", this.LotParticipant.Participant.Entity.AccountingType.Value);
			criterion.Add(Criterion.NotEqual("Status", EtpMoneyTransferAdmissionStatus.Deleted));
			var admissions = new ChildList(null, typeof(EtpMoneyTransferAdmission), EtpMoneyTransferAdmission.AllBaseAttributes, criterion);

			// A missing record also admits the transfer; only an existing record can deny it.
			if(admissions.Empty)
				return true;

			// Only the first loaded record is checked, so if several match, their order decides
			// the outcome.
			return IsAdmitted((EtpMoneyTransferAdmission) admissions[0]);
		}

		public void CancelForReasonMoneyTransferDenied()
		{
			// Changes state and message only; nothing is saved here, so the caller must save the
			// transaction.
			this.State = AccountTransactionState.Cancelled;
			this.ResultComment = "Перевод денежных средств не допущен";
		}

		
		public static Criterion GetEtpCriterionForParticipant()
		{
			// Selects transactions that have a bank document ID and whose account belongs to the
			// participant in SecurityContext.AuthorizedParticipant, which must be set when this is
			// called.
			Criterion criterion = Criterion.IsNotNull("BankDocumentID");
			criterion.Add(Criterion.Equal("Account.Participant", Order.Common.SecurityContext.AuthorizedParticipant.ID));
			return criterion;
		}

		private bool IsAdmitted(EtpMoneyTransferAdmission admission)
		{
			// Any status other than Admitted counts as denied.
			return admission.Status == EtpMoneyTransferAdmissionStatus.Admitted;
		}
	}
}
