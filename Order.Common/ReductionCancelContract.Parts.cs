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

		/// <summary>Состояние контракта до отказа: контракт возвращается в него, когда отказ отменен</summary>
		public ContractState ContractStateBeforeRefusal { get { return GetObjectRef<ContractState>(); } set { SetObjectRef(value); } }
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
