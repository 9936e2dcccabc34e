using ORM.Engine;

namespace Order.Common
{
	public partial class ComplaintCardType
	{
		#region Идентификаторы видов
		public const int IdЖалоба_оператора = 1;
		public const int IdЖалоба_заказчика = 2;
		public const int IdЖалоба_комиссии = 3;
		public const int IdУведомление_о_проведении_проверки = 4;
		public const int IdПриказ = 5;
		public const int IdРешение_о_блокировке_аукциона = 6;
		#endregion

		#region Виды карточек со своим порядком работы
		// The kinds that Complaint dispatches on (switch on the card type) are stored as rows of these classes.

		/// <summary>Жалоба на действия оператора.</summary>
		[System.Serializable]
		public class Жалоба_оператора : ComplaintCardType { }

		/// <summary>Жалоба на действия заказчика.</summary>
		[System.Serializable]
		public class Жалоба_заказчика : ComplaintCardType { }

		/// <summary>Жалоба на действия комиссии.</summary>
		[System.Serializable]
		public class Жалоба_комиссии : ComplaintCardType { }

		/// <summary>Уведомление о проведении проверки: it creates the child cards.</summary>
		[System.Serializable]
		public class Уведомление_о_проведении_проверки : ComplaintCardType { }
		#endregion

		#region Прочие виды
		/// <summary>Приказ: the child card of a check notification.</summary>
		public static ComplaintCardType Приказ
		{
			get { return GetPregeneratedObject<ComplaintCardType>(IdПриказ); }
		}

		/// <summary>Решение о блокировке аукциона.</summary>
		public static ComplaintCardType Решение_о_блокировке_аукциона
		{
			get { return GetPregeneratedObject<ComplaintCardType>(IdРешение_о_блокировке_аукциона); }
		}
		#endregion
	}
}
