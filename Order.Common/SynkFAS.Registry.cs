namespace Order.Common
{
	using System;
	using System.Collections;
	using System.Linq;
	using ORM.Engine;

	/// <summary>
	/// A complaints registry (ФАС) entry: its registry and notice numbers, the object it is about,
	/// its message document and the state it is in (Ident names the state).
	/// </summary>
	public partial class SynkFAS
	{
		public string SynkFASRegistryNumber { get; set; }

		public string NoticeNumber { get; set; }

		public DateTime CreateDate { get; set; }

		/// <summary>
		/// The ID of the object (row) the entry is about.
		/// </summary>
		public Guid TableID { get; set; }

		/// <summary>
		/// The identifier of the entry's state (e.g. SynkFASState.IdentSynkFASStateСоздан).
		/// </summary>
		public string Ident { get; set; }

		/// <summary>
		/// The identifier of the entry's message at the state services portal (ЕПГУ).
		/// </summary>
		public string EpguID { get; set; }

		/// <summary>
		/// The procurement identification code (ИКЗ) of the complained procurement.
		/// </summary>
		public string IKZ { get; set; }

		public string INN { get; set; }

		public string KPP { get; set; }

		public DateTime? EndDate { get; set; }

		public SynkFASDoc SynkFASDoc { get; set; }

		/// <summary>
		/// The latest stored entry of the registry number in the given state; null when there is
		/// none, unless <paramref name="mustExist"/> is set (then it throws). The paths name what a
		/// load would fetch; stored entries are whole.
		/// </summary>
		public static SynkFAS FetchFAS(string registryNumber, string ident, PathsCollection paths, bool mustExist)
		{
			var found = SearchByAttributes<SynkFAS>(new Hashtable { { "SynkFASRegistryNumber", registryNumber }, { "Ident", ident } })
				.OrderBy(f => f.ID)
				.LastOrDefault();
			if (found == null && mustExist)
				throw new InvalidOperationException(string.Format("Запись реестра жалоб {0} в состоянии {1} не найдена", registryNumber, ident));
			return found;
		}
	}

	public partial class SynkFASState
	{
		/// <summary>
		/// The identifier of the state "created" (an entry being filled, not yet sent).
		/// </summary>
		public const string IdentSynkFASStateСоздан = "Создан";

		/// <summary>
		/// The state's identifier (see the Ident constants).
		/// </summary>
		public string Ident { get; set; }

		/// <summary>
		/// The stored state with the identifier; null when there is none, unless
		/// <paramref name="mustExist"/> is set (then it throws).
		/// </summary>
		public static SynkFASState FetchByIdent(string ident, PathsCollection paths, bool mustExist)
		{
			var found = LoadObject<SynkFASState>("Ident", ident);
			if (found == null && mustExist)
				throw new InvalidOperationException("Состояние реестра жалоб " + ident + " не найдено");
			return found;
		}
	}
}
