/*
 * Defines trade module reference entries, each exposed as a static property that fetches the row
 * with a fixed ID through Вернуть, alongside its byte ID and name.
 */
using System;
using ORM.Engine;
using Order.Common.Extensions;

namespace Order.Common
{
	/// <summary>
	/// Модуль торгов
	/// </summary>
	[Serializable]
	public class TradeModule : BaseObject
	{
		#region Значения атрибутов по умолчанию

		public static TradeModule RtsTender
		{
			get { return Вернуть("ID", 1); }
		}

		public static TradeModule OtcTender
		{
			get { return Вернуть("ID", 2); }
		}

		public static TradeModule OtcAgro
		{
			get { return Вернуть("ID", 3); }
		}

		/// <summary>
		/// IDs are not in declaration order: this entry uses 6 while Energopol below uses 5.
		/// </summary>
		public static TradeModule RtsTender223
		{
			get { return Вернуть("ID", 6); }
		}

		public static TradeModule Energopol
		{
			get { return Вернуть("ID", 5); }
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

		#region Атрибуты

		/// <summary>
		/// Stored as byte, so the IDs passed to Вернуть above must fit 0 to 255.
		/// </summary>
		public byte ID
		{
			get
			{
				return GetValue<byte>("ID");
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
