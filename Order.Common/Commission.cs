using System;
using System.Collections.Generic;
using System.Linq;

using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// Комиссия.
	/// </summary>
	[Serializable]
	public partial class Commission : BaseObject
	{
		#region ↓ Свойства объекта, видимые клиенту
        /// <summary>
        /// Флаг сущности импорта
        /// </summary>
        public bool IsImported
        {
            // A commission taken from the registry carries its registration number there.
            get { return RegNumber != null; }
        }

        /// <summary>
        /// Наименование сущности для импорта 
        /// </summary>
        public string ImportDisplayString
        {
            // The name, with the registration number of an imported commission.
            get { return RegNumber == null ? Name : string.Format("{0} (№ {1})", Name, RegNumber); }
        }

        public int ID
        {
            get { return Get<int>("ID"); }
            set { Set("ID", value); }
        }

        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }

        public int? RegNumber
        {
            // Nullable, so a commission without a registration number reads as null rather than 0.
            get { return Get<int?>("RegNumber"); }
            set { Set("RegNumber", value); }
        }

        public bool Actual
        {
            get { return Get<bool>("Actual"); }
            set { Set("Actual", value); }
        }

        /// <summary>
        /// Three states: true, false, or null when competence has not been decided.
        /// </summary>
        public bool? Competent
        {
            get { return Get<bool?>("Competent"); }
            set { Set("Competent", value); }
        }

        public DateTime? ChangeDate
        {
            get { return Get<DateTime?>("ChangeDate"); }
            set { Set("ChangeDate", value); }
        }

        public string Comment
        {
            get { return Get<string>("Comment"); }
            set { Set("Comment", value); }
        }

        public Customer Customer
        {
            get { return Get<Customer>("Customer"); }
            set { Set("Customer", value); }
        }

        public ChildList CommissionUsers
        {
            get { return GetChildList("CommissionUsers"); }
        }

        /// <summary>
        /// Static because it checks one member's votes without a commission instance. It always
        /// returns false and sets lastReductionNumber to null.
        /// </summary>
        public static bool HasVotes(CommissionUser user, out string lastReductionNumber)
        {
            lastReductionNumber = null;
            return false;
        }

        /// <summary>
        /// Always false, with lastReductionNumber set to null on return.
        /// </summary>
        public bool HasProcessedProtocols(out string lastReductionNumber)
        {
            lastReductionNumber = null;
            return false;
        }

        public Commission MakeCopy()
        {
            // A new commission of the customer with the same data and a copy of each member; it is not imported.
            var copy = new Commission { Name = Name, Actual = Actual, Competent = Competent, Comment = Comment, Customer = Customer, ChangeDate = DateTime.Now,
                Parent = Parent, IsLegitimately = IsLegitimately };
            foreach (CommissionUser user in CommissionUsers)
                copy.CommissionUsers.Add(new CommissionUser { Commission = copy, Name = user.Name, LastName = user.LastName, FirstName = user.FirstName,
                    MiddleName = user.MiddleName, Post = user.Post, CommissionRole = user.CommissionRole, Customer = user.Customer, Active = user.Active,
                    Flags = user.Flags });
            return copy;
        }
        #endregion
        #region ↓ Статические методы, видимые клиенту
        // Отсортированные члены комиссии от более важного к менее важному
        public static IEnumerable<CommissionUser> GetSortedCommissionUsers(IEnumerable<CommissionUser> commissionUsers)
        {
            // By the roles' sort order, then by the roles' rank, then by name.
            return commissionUsers
                .OrderBy(GetCommissionUserOrderByRoleOrder)
                .ThenBy(GetCommissionUserOrderByRoleName)
                .ThenBy(u => u.GetFullName())
                .ToList();
        }

        public static IEnumerable<LotParticipantCommission> GetSortedLotParticipantCommissions(
            IEnumerable<LotParticipantCommission> lotParticipantCommissions)
        {
            // In the order of their members.
            var list = lotParticipantCommissions.ToList();
            var members = GetSortedCommissionUsers(list.Where(c => c.CommissionUser != null).Select(c => c.CommissionUser).Distinct()).ToList();
            return list.OrderBy(c => c.CommissionUser == null ? int.MaxValue : members.IndexOf(c.CommissionUser)).ToList();
        }

        /// <summary>
        /// Председатель, заместитель председателя, секретарь, член комиссии; any other role after them.
        /// </summary>
        private static int GetCommissionUserOrderByRoleName(CommissionUser commissionUser)
        {
            var name = commissionUser.CommissionRole == null || commissionUser.CommissionRole.Name == null ? string.Empty : commissionUser.CommissionRole.Name.ToLowerInvariant();
            return name.StartsWith("председатель") ? 0
                : name.StartsWith("заместитель") ? 1
                : name.StartsWith("секретарь") ? 2
                : name.StartsWith("член") ? 3
                : 4;
        }

        /// <summary>
        /// The role's sort order; a role without one (or no role) after those that have it.
        /// </summary>
        private static int GetCommissionUserOrderByRoleOrder(CommissionUser commissionUser)
        {
            return commissionUser.CommissionRole == null ? int.MaxValue : commissionUser.CommissionRole.Order ?? int.MaxValue;
        }

        /// <summary>
        /// The role's name in the plural (its first word): "Член комиссии" - "Члены комиссии", "Секретарь комиссии" -
        /// "Секретари комиссии".
        /// </summary>
        public static string CommissionRoleNameToPluralNumber(string roleName)
        {
            if (string.IsNullOrWhiteSpace(roleName))
                return roleName;
            var words = roleName.Trim().Split(new[] { ' ' }, 2);
            var word = words[0];
            var last = char.ToLowerInvariant(word[word.Length - 1]);
            var plural = last == 'ь' || last == 'й' ? word.Substring(0, word.Length - 1) + "и"
                : "кгхжшщч".IndexOf(last) >= 0 ? word + "и"
                : word + "ы";
            return words.Length > 1 ? plural + " " + words[1] : plural;
        }

		/// <summary>	
		/// Все хранимые в БД свойства объекта, включая поля обратных связей
		/// </summary>
		public static PathsCollection AllBaseAttributes { get { return null; } }
		#endregion
	}
}
