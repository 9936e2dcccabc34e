using System;
using ORM.Engine;

namespace Order.Common
{
	public partial class ReductionCancelContract
	{
		/// <summary>Дата публикации отказа от заключения контракта</summary>
		public DateTime? DatePublish { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }

		/// <summary>Путь к дате публикации</summary>
		public static PropertyPath GetDatePublishPath()
		{
			return new PropertyPath("DatePublish");
		}
	}

	public partial class ReductionParticipantCancelContract
	{
		/// <summary>Дата публикации отмены (отказа) участника</summary>
		public DateTime? DatePublish { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }

		/// <summary>Путь к дате публикации</summary>
		public static PropertyPath GetDatePublishPath()
		{
			return new PropertyPath("DatePublish");
		}
	}
}
