using System;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// Тип события входа
	/// </summary>
	[Serializable]
	public partial class LogonHistoryType : BaseObject
	{
		#region Значения атрибутов по умолчанию

		/// <summary>
		/// Остальное
		/// </summary>
		public static LogonHistoryType Остальное
		{
			// Each event type is looked up by its stored ID, 1 to 7, so these numbers must match
			// the stored rows. Остальное, ID 1, is the general type for events not covered by the
			// others.
			get { return Вернуть("ID", 1); }
		}

		/// <summary>
		/// Вход
		/// </summary>
		public static LogonHistoryType Вход
		{
			get { return Вернуть("ID", 2); }
		}

		/// <summary>
		/// Выход
		/// </summary>
		public static LogonHistoryType Выход
		{
			get { return Вернуть("ID", 3); }
		}

		/// <summary>
		/// Суперпользователь
		/// </summary>
		public static LogonHistoryType Суперпользователь
		{
			get { return Вернуть("ID", 4); }
		}

		/// <summary>
		/// Поиск по заявкам
		/// </summary>
		public static LogonHistoryType Поиск_по_заявкам
		{
			get { return Вернуть("ID", 5); }
		}

		/// <summary>
		/// Изменение учетной записи оператора
		/// </summary>
		public static LogonHistoryType Изменения_учетной_записи_оператора
		{
			get { return Вернуть("ID", 6); }
		}

		/// <summary>
		/// Попытка входа
		/// </summary>
		public static LogonHistoryType Попытка_входа
		{
			// Попытка входа has ID 7 and is a separate type from Вход, ID 2.
			get { return Вернуть("ID", 7); }
		}

		#endregion

		#region Переопределение базовых аттрибутов

		public static new PathsCollection AllBaseAttributes
		{
			get
			{
				return BaseObject.AllBaseAttributes;
			}
		}

		#endregion

		#region Аттрибуты

		/// <summary>
		/// Unlike Sign and TradeModule, this ID is int, not byte.
		/// </summary>
		public int ID
		{
			get
			{
				return GetValue<int>("ID");
			}
			set
			{
				SetValue("ID", value);
			}
		}

		/// <summary>
		/// Название
		/// </summary>
		public string Name
		{
			get
			{
				return GetValue<string>("Name");
			}
			set
			{
				SetValue("Name", value);
			}
		}
		#endregion
	}
}
