using System;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// Заявка участника на лот процедуры (Reduction): ценовые предложения, статус рассмотрения, блокировки.
	/// </summary>
	[Serializable]
	public partial class LotParticipant : BaseObject
	{
		/// <summary>Поля, по которым сортируется список заявок.</summary>
		public static class Sorting
		{
			public enum Field
			{
				BoardDate
			}
		}
	}
}
