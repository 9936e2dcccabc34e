/*
 * AccountPaths derives every Account attribute path from one shared root, and All gathers them
 * into a path set. AccountPath builds the same attribute paths one link beyond a named reference,
 * and Equal turns a set of accounts into an In or NotIn criterion on that reference. The account
 * filter and the transaction queries load accounts through a filter first, then pass them to
 * Equal.
 */
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>Paths of Account's attributes: the path sets of Account and the criteria on accounts.</summary>
	public static class AccountPaths
	{
		/// <summary>
		/// The root is built with a null name, and each static getter below returns that root's Sub
		/// path of the same attribute.
		/// </summary>
		private static readonly AccountPath Root = new AccountPath(null);

		public static PropertyPath ID { get { return Root.ID; } }
		public static PropertyPath Number { get { return Root.Number; } }
		public static PropertyPath BankAccount { get { return Root.BankAccount; } }
		public static ParticipantPath Participant { get { return Root.Participant; } }
		public static PropertyPath Disable { get { return Root.Disable; } }
		public static PropertyPath Comment { get { return Root.Comment; } }
		public static PropertyPath CreationDate { get { return Root.CreationDate; } }
		public static PropertyPath LastActionTime { get { return Root.LastActionTime; } }
		public static PropertyPath Signature { get { return Root.Signature; } }
		public static PropertyPath UseCreditMoney { get { return Root.UseCreditMoney; } }
		public static EtpPath Etp { get { return Root.Etp; } }
		public static PropertyPath CreditLimit { get { return Root.CreditLimit; } }
		public static PropertyPath CloseCreditLimit { get { return Root.CloseCreditLimit; } }
		public static PropertyPath IsDeleted { get { return Root.IsDeleted; } }

		/// <summary>Every attribute above.</summary>
		public static PathsCollection All
		{
			// A new PathsCollection is built on each read from the fourteen attributes listed. An
			// attribute added to AccountPath appears here only if it is also added to this list.
			get
			{
				return new PathsCollection(ID, Number, BankAccount, Participant, Disable, Comment, CreationDate, LastActionTime,
					Signature, UseCreditMoney, Etp, CreditLimit, CloseCreditLimit, IsDeleted);
			}
		}
	}

	/// <summary>An Account reached along a path (AccountTransaction.Account): its attributes one link further.</summary>
	public class AccountPath : PropertyPath
	{
		public AccountPath(string name) : base(name) { }

		public PropertyPath ID { get { return Sub("ID"); } }
		public PropertyPath Number { get { return Sub("Number"); } }
		public PropertyPath BankAccount { get { return Sub("BankAccount"); } }
		/// <summary>
		/// Participant and Etp use Sub&lt;T&gt;, so the result offers its own typed sub-paths
		/// rather than a plain PropertyPath.
		/// </summary>
		public ParticipantPath Participant { get { return Sub<ParticipantPath>("Participant"); } }
		public PropertyPath Disable { get { return Sub("Disable"); } }
		public PropertyPath Comment { get { return Sub("Comment"); } }
		public PropertyPath CreationDate { get { return Sub("CreationDate"); } }
		public PropertyPath LastActionTime { get { return Sub("LastActionTime"); } }
		public PropertyPath Signature { get { return Sub("Signature"); } }
		public PropertyPath UseCreditMoney { get { return Sub("UseCreditMoney"); } }
		public EtpPath Etp { get { return Sub<EtpPath>("Etp"); } }
		public PropertyPath CreditLimit { get { return Sub("CreditLimit"); } }
		public PropertyPath CloseCreditLimit { get { return Sub("CloseCreditLimit"); } }
		public PropertyPath IsDeleted { get { return Sub("IsDeleted"); } }

		/// <summary>The account along this path is one of the accounts (equal), or none of them (not equal).</summary>
		public Criterion Equal(IEnumerable<BaseObject> accounts, bool equal)
		{
			// Accounts are matched by ObjectID. For example, new AccountPath("Account").Equal over
			// accounts 5 and 9 with equal true gives Criterion.Create("Account", [5, 9], In).
			var ids = accounts.Select(a => a.ObjectID).ToList();
			return Criterion.Create(Name, ids, equal ? CriterionOperator.In : CriterionOperator.NotIn);
		}
	}
}
