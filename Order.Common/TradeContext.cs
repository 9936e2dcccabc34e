using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// The accounts' trading context: the lookups of transaction types and states, the tables of accounts and
	/// transactions, the per-thread connection data, and the booking of transactions and account history.
	/// </summary>
	public static class TradeContext
	{
		public static LookupTable<AccountTransactionType> AccountTransactionTypes { get; } = new LookupTable<AccountTransactionType>();
		public static LookupTable<AccountTransactionState> AccountTransactionStates { get; } = new LookupTable<AccountTransactionState>();
		public static AccountTable Accounts { get; } = new AccountTable();
		public static AccountTransactionTable AccountTransactions { get; } = new AccountTransactionTable();
		public static TradeConnectionStorage ConnectionStorage { get; } = new TradeConnectionStorage();

		/// <summary>The condition every object of the type meets when it is read through this context: it is stored (has an ID).</summary>
		public static Criterion CreationFilter(Type type)
		{
			return Criterion.IsNotNull("ID");
		}

		/// <summary>Writes an action of the account into its history; direct_save stores it at once.</summary>
		public static AccountTransactionAction AddObjectHistory(Account account, string actionType, string comment, bool directSave)
		{
			var action = new AccountTransactionAction();
			action.Account = account;
			action.Type = actionType;
			action.Comment = comment;
			action.Date = DateTime.Now;
			account.History.Add(action);
			if (directSave)
				action.Save();
			return action;
		}

		/// <summary>
		/// Books a transaction of the account, related to it: a done one moves the sums of its accounts, the balances
		/// before and after are noted on it, and it is stored (with a new info it belongs to) when save is set and
		/// skipSave is not.
		/// </summary>
		public static AccountTransaction AddTransaction(AccountTransactionType type, AccountTransactionState state, LotParticipant lotParticipant,
			Reduction reduction, Account account, decimal sum, DocumentFile file, bool save, string comment,
			Account destinationAccount = null, PaymentRequisites requisites = null, CreditRequest creditRequest = null,
			AccountTransaction parentTransaction = null, AccountTransactionInfo transactionInfo = null, bool skipSave = false)
		{
			var now = DateTime.Now;
			var trans = new AccountTransaction();
			trans.Type = type;
			trans.State = state;
			trans.LotParticipant = lotParticipant;
			trans.Reduction = reduction;
			trans.Account = account;
			trans.DestinationAccount = destinationAccount;
			trans.Sum = sum;
			trans.DocumentFile = file;
			trans.Comment = comment;
			trans.PaymentRequisites = requisites;
			trans.CreditRequest = creditRequest;
			trans.ParentTransaction = parentTransaction;
			trans.AccountTransactionInfo = transactionInfo;
			trans.CreateDate = now;
			trans.ActionDate = now;
			trans["Date"] = now;
			trans["RelatedTo"] = account;
			if (account != null)
				trans.Before(account);
			if (AccountTransactionState.IsDone(state))
				Move(trans, 1);
			if (save && !skipSave)
			{
				if (transactionInfo != null && transactionInfo.IsNew)
					transactionInfo.Save();
				trans.Save();
			}
			if (account != null)
				trans.After(account);
			return trans;
		}

		/// <summary>Moves the sums of the transaction's account and destination by what it does; direction -1 takes it back.</summary>
		internal static void Move(AccountTransaction trans, int direction)
		{
			foreach (var account in new[] { trans.Account, trans.DestinationAccount }.Where(a => a != null).Distinct())
			{
				var effect = Account.Effect(trans, a => Account.Same(a, account));
				account.Sum += direction * effect.Sum;
				account.BlockedSum += direction * effect.BlockedSum;
				account.WithdrawalSum += direction * effect.WithdrawalSum;
			}
		}

		/// <summary>Puts the transaction into the state and stores it; entering or leaving the done states moves the sums.</summary>
		internal static void SetState(AccountTransaction trans, AccountTransactionState state)
		{
			var wasDone = AccountTransactionState.IsDone(trans.State);
			trans.State = state;
			if (wasDone != AccountTransactionState.IsDone(state))
				Move(trans, wasDone ? -1 : 1);
			trans.Save();
		}

		public static AccountTransaction AddTransaction(AccountTransactionType type, AccountTransactionState state, LotParticipant lotParticipant,
			Reduction reduction, Account account, decimal sum, DocumentFile file, bool save, string comment,
			CreditRequest creditRequest, AccountTransactionInfo transactionInfo = null)
		{
			return AddTransaction(type, state, lotParticipant, reduction, account, sum, file, save, comment, null, null, creditRequest, null, transactionInfo);
		}

		public static AccountTransaction AddTransaction(AccountTransactionType type, AccountTransactionState state, LotParticipant lotParticipant,
			Reduction reduction, Account account, decimal sum, DocumentFile file, bool save, string comment,
			Account destinationAccount, CreditRequest creditRequest, AccountTransactionInfo transactionInfo = null)
		{
			return AddTransaction(type, state, lotParticipant, reduction, account, sum, file, save, comment, destinationAccount, null, creditRequest, null, transactionInfo);
		}

		/// <summary>
		/// Books a transaction and marks whether it is a fiat service of the operator: its type is one of the given
		/// service types.
		/// </summary>
		public static AccountTransaction AddTransaction(AccountTransactionType type, AccountTransactionState state, LotParticipant lotParticipant,
			Reduction reduction, Account account, decimal sum, DocumentFile file, bool save, string comment,
			IEnumerable<AccountTransactionType> fiatServiceTypes)
		{
			var trans = AddTransaction(type, state, lotParticipant, reduction, account, sum, file, false, comment);
			trans["FiatService"] = type != null && fiatServiceTypes.Any(t => t.ObjectID == type.ObjectID);
			if (save)
				trans.Save();
			return trans;
		}

		/// <summary>A deposit by the participant to the account, executed, with the bank document number.</summary>
		public static AccountTransaction Зачисление_участником_суммы_на_виртуальный_счет(Account account, Reduction reduction, decimal sum,
			string documentNumber, string comment, string commentHash = null, DateTime? date = null, CreditRequest creditRequest = null)
		{
			var type = AccountTransactionTypes.GetObjectByKey("Зачисление_средств") as AccountTransactionType;
			var state = AccountTransactionStates.GetObjectByKey("Исполнен") as AccountTransactionState;
			var trans = AddTransaction(type, state, null, reduction, account, sum, null, false, comment, null, null, creditRequest);
			trans.BankDocumentID = documentNumber;
			trans.CommentHash = commentHash;
			if (date.HasValue)
			{
				trans.ActionDate = date.Value;
				trans["Date"] = date.Value;
			}
			trans.Save();
			return trans;
		}
	}

	/// <summary>The stored accounts: searches, the per-date number sequence and the aggregate balances of a participant.</summary>
	public class AccountTable
	{
		public Account[] Find(Criterion criterion, PathsCollection paths)
		{
			return ORManager.GetObjectCollection(new Criteria(typeof(Account), new Filter(criterion))).Cast<Account>().ToArray();
		}

		/// <summary>The next number of the participant's accounts opened on that date: their count that day plus one.</summary>
		public int GetNextAccountNumberForDate(Participant participant, DateTime date)
		{
			return BaseObject.SearchByAttributes<Account>(new Hashtable { { "Participant", participant } })
				.Count(a => a.CreationDate.Date == date.Date) + 1;
		}

		/// <summary>
		/// Balance of the participant's accounts from the done transactions up to the date (inclusive or not), each counted
		/// by its type as Account's own balance counts it; transfers between the participant's accounts move nothing.
		/// </summary>
		public decimal GetSumForParticipantAccounts(object participant, DateTime date, bool inclusive, string eOrigin = null,
			int? excludedAccountId = null, bool includeDeleted = false)
		{
			var ids = AccountIds(participant, eOrigin, excludedAccountId, includeDeleted);
			return Done(date, inclusive).Sum(t => Account.Effect(t, a => ids.Contains(a.ObjectID)).Sum);
		}

		/// <summary>Blocked money of the participant's accounts: their holds less their releases.</summary>
		public decimal GetBlockedSumForParticipantAccounts(object participant, DateTime date, string eOrigin = null,
			int? excludedAccountId = null, bool includeDeleted = false)
		{
			var ids = AccountIds(participant, eOrigin, excludedAccountId, includeDeleted);
			return Done(date, false).Sum(t => Account.Effect(t, a => ids.Contains(a.ObjectID)).BlockedSum);
		}

		/// <summary>Money the participant's accounts sent to other accounts up to the date.</summary>
		public decimal GetOffsetSumForParticipantAccounts(object participant, DateTime date, string eOrigin = null)
		{
			var ids = AccountIds(participant, eOrigin, null, false);
			return Done(date, false).Sum(t => Account.Effect(t, a => ids.Contains(a.ObjectID)).WithdrawalSum);
		}

		/// <summary>Service payments (transactions of the given types) of the participant's accounts awaiting payment.</summary>
		public decimal GetWaitingPaySumSumForParticipantAccounts(object participant, DateTime date, string eOrigin, int[] serviceTypeIds,
			int? excludedAccountId = null, bool includeDeleted = false)
		{
			var ids = AccountIds(participant, eOrigin, excludedAccountId, includeDeleted);
			return Done(date, true).Where(t => Touches(t, ids) && t.Type != null && serviceTypeIds.Contains(t.Type.ObjectID)).Sum(t => t.Sum);
		}

		/// <summary>The participant's (given as the object or its ID) accounts, of the origin's platform if one is given.</summary>
		private static HashSet<int> AccountIds(object participant, string eOrigin, int? excludedAccountId, bool includeDeleted)
		{
			return new HashSet<int>(BaseObject.SearchByAttributes<Account>(new Hashtable { { "Participant", participant } })
				.Where(a => includeDeleted || !a.IsDeleted)
				.Where(a => eOrigin == null || a.Etp != null && a.Etp.Code == eOrigin)
				.Where(a => excludedAccountId == null || a.ObjectID != excludedAccountId)
				.Select(a => a.ObjectID));
		}

		private static IEnumerable<AccountTransaction> Done(DateTime date, bool inclusive)
		{
			var done = AccountTransactionState.Done;
			return BaseObject.SearchByAttributes<AccountTransaction>()
				.Where(t => t.State != null && done.Contains(t.State.ObjectID))
				.Where(t => t["Date"] is DateTime d && (inclusive ? d <= date : d < date));
		}

		private static bool IsFrom(AccountTransaction t, HashSet<int> ids) { return t.Account != null && ids.Contains(t.Account.ObjectID); }
		private static bool IsTo(AccountTransaction t, HashSet<int> ids) { return t.DestinationAccount != null && ids.Contains(t.DestinationAccount.ObjectID); }
		private static bool Touches(AccountTransaction t, HashSet<int> ids) { return IsFrom(t, ids) || IsTo(t, ids); }
	}

	/// <summary>The stored account transactions.</summary>
	public class AccountTransactionTable
	{
		public AccountTransaction[] Find(Criterion criterion, params Path[] paths)
		{
			return ORManager.GetObjectCollection(new Criteria(typeof(AccountTransaction), new Filter(criterion))).Cast<AccountTransaction>().ToArray();
		}

		/// <summary>The account's latest transactions (from it or to it) up to the date, newest first, at most top.</summary>
		public IEnumerable<AccountTransaction> GetLastTransactionsByDate(Account account, DateTime date, int top, params Path[] paths)
		{
			return Find((AccountTransactionPaths.Account == account | AccountTransactionPaths.DestinationAccount == account)
				& AccountTransactionPaths.Date <= date, paths)
				.OrderByDescending(t => (DateTime)t["Date"])
				.Take(top)
				.ToList();
		}
	}

	/// <summary>Stored lookup rows of a type, reached by their code (Name or Code attribute) or by their ID as text.</summary>
	public partial class LookupTable<T> where T : BaseObject
	{
		public BaseObject GetObjectByKey(string key)
		{
			var rows = BaseObject.SearchByAttributes<T>();
			var row = rows.FirstOrDefault(o => key == o.ObjectID.ToString())
				?? rows.FirstOrDefault(o => Equals(o["Name"], key) || Equals(o["Code"], key));
			if (row == null)
				throw new KeyNotFoundException(typeof(T).Name + " '" + key + "' is not stored");
			return row;
		}
	}

	/// <summary>Per-thread values handed between the context and the searches (e.g. "FILTER").</summary>
	public class TradeConnectionStorage
	{
		public Dictionary<string, object> ThreadData
		{
			get { return global::ORM.Engine.ConnectionThreadData.Values; }
		}
	}
}
