using System;
using System.Collections.Generic;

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
            // Always true, so every commission reports itself as an imported entity.
            get { return true; }
        }

        /// <summary>
        /// Наименование сущности для импорта 
        /// </summary>
        public string ImportDisplayString
        {
            // Always null, so callers need a fallback when showing an imported commission.
            get { return null; }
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
            // Always returns null, so a caller must check the result before using the copy.
            return null;
        }
        #endregion
        #region ↓ Статические методы, видимые клиенту
        // Отсортированные члены комиссии от более важного к менее важному
        public static IEnumerable<CommissionUser> GetSortedCommissionUsers(IEnumerable<CommissionUser> commissionUsers)
        {
            // Always returns null, whatever input is passed, including an empty sequence.
            return null;
        }

        public static IEnumerable<LotParticipantCommission> GetSortedLotParticipantCommissions(
            IEnumerable<LotParticipantCommission> lotParticipantCommissions)
        {
            return null;
        }

        /// <summary>
        /// Always 0, so every member gets the same rank by role name.
        /// </summary>
        private static int GetCommissionUserOrderByRoleName(CommissionUser commissionUser)
        {
            return 0;
        }

        /// <summary>
        /// Always 0, so ordering by role order never separates members.
        /// </summary>
        private static int GetCommissionUserOrderByRoleOrder(CommissionUser commissionUser)
        {
            return 0;
        }

        public static string CommissionRoleNameToPluralNumber(string roleName)
        {
            // Always null, for any role name including null.
            return null;
        }

		/// <summary>	
		/// Все хранимые в БД свойства объекта, включая поля обратных связей
		/// </summary>
		public static PathsCollection AllBaseAttributes { get { return null; } }
		#endregion
	}
}
