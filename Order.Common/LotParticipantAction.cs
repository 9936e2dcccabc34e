using System;
using ORM.Engine;
using Services.Common;

namespace Order.Common
{
	/// <SUMMARY>
	/// Действие с лотовой заявкой
	/// </SUMMARY>
	[Serializable]
	public class LotParticipantAction : BaseObject
	{
		#region [.static if.]
		/// <SUMMARY>
		/// Список путей всех атрибутов класса
		/// </SUMMARY>
		public static PathsCollection AllBaseAttributes { get; }
		#endregion

		/// <summary>
		/// Identifier of the action record. Each action points to one lot bid through
		/// LotParticipant. It also holds its own user, customer, participant, status, date, comment
		/// and signature, which are all set per action.
		/// </summary>
		public int ID { get; set; }

		/// <SUMMARY>
		/// Лот участника
		/// </SUMMARY>
		public LotParticipant LotParticipant { get; set; }

		/// <SUMMARY>
		/// Тип действия
		/// </SUMMARY>
		public string ActionType { get; set; }

		/// <SUMMARY>
		/// Дата и время действия
		/// </SUMMARY>
		public DateTime ActionDate { get; set; }

		/// <SUMMARY>
		/// Комментарий
		/// </SUMMARY>
		public string Comment { get; set; }

		/// <SUMMARY>
		/// Пользователь
		/// </SUMMARY>
		public User User { get; set; }

		/// <SUMMARY>
		/// Заказчик
		/// </SUMMARY>
		public Customer Customer { get; set; }

		/// <SUMMARY>
		/// Информация об участнике лота
		/// </SUMMARY>
		public Participant Participant { get; set; }

		/// <SUMMARY>
		/// Статус завки для участника в лоте
		/// </SUMMARY>
		public LotParticipantStatus LotParticipantState { get; set; }

		/// <SUMMARY>
		/// Подпись
		/// </SUMMARY>
		public byte[] Signature { get; set; }
	}
}
