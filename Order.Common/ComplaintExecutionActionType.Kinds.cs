using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	public partial class ComplaintExecutionActionType
	{
		#region Классы действий
		public const int ClassReceivingFASDocument = 1;
		public const int ClassExtendSubmissionEndDate = 2;
		public const int ClassFillOosFASProtocol = 3;
		public const int ClassReturnRequestsToParticipants = 4;
		public const int ClassReblockRequestsPeriod = 5;
		public const int ClassCancelProtocol = 6;
		public const int ClassCorrectDates = 7;
		public const int ClassCorrectDatesFD44 = 8;
		public const int ClassRepeatToPublishOosFASProtocol = 9;
		public const int ClassCancelProtocolsPublication = 10;
		#endregion

		/// <summary>
		/// Класс действия: the code by which the steps of a purchase's menu name the action.
		/// </summary>
		public int ClassID
		{
			get { return GetValue<int>("ClassID"); }
			set { SetValue("ClassID", value); }
		}

		/// <summary>The stored action kind of the class, or null.</summary>
		public static ComplaintExecutionActionType ByClassID(int classId)
		{
			return LoadObject<ComplaintExecutionActionType>("ClassID", classId);
		}

		/// <summary>Получить предписание.</summary>
		public static ComplaintExecutionActionType ReceivingFASDocument { get { return ByClassID(ClassReceivingFASDocument); } }
		/// <summary>Продлить дату окончания подачи заявок.</summary>
		public static ComplaintExecutionActionType ExtendSubmissionEndDate { get { return ByClassID(ClassExtendSubmissionEndDate); } }
		/// <summary>Заполнить протокол ООС ФАС.</summary>
		public static ComplaintExecutionActionType FillOosFASProtocol { get { return ByClassID(ClassFillOosFASProtocol); } }
		/// <summary>Вернуть запросы из закрытых ящиков в открытые.</summary>
		public static ComplaintExecutionActionType ReturnRequestsToParticipants { get { return ByClassID(ClassReturnRequestsToParticipants); } }
		/// <summary>Перенести сроки подачи заявок.</summary>
		public static ComplaintExecutionActionType ReblockRequestsPeriod { get { return ByClassID(ClassReblockRequestsPeriod); } }
		/// <summary>Отмена протокола.</summary>
		public static ComplaintExecutionActionType CancelProtocol { get { return ByClassID(ClassCancelProtocol); } }
		/// <summary>Корректировка дат.</summary>
		public static ComplaintExecutionActionType CorrectDates { get { return ByClassID(ClassCorrectDates); } }
		/// <summary>Корректировка дат (только для ФЗ44).</summary>
		public static ComplaintExecutionActionType CorrectDatesFD44 { get { return ByClassID(ClassCorrectDatesFD44); } }
		/// <summary>Разместить уточненный протокол ООС ФАС.</summary>
		public static ComplaintExecutionActionType RepeatToPublishOosFASProtocol { get { return ByClassID(ClassRepeatToPublishOosFASProtocol); } }
		/// <summary>Публикация или прерывание публикации протоколов.</summary>
		public static ComplaintExecutionActionType CancelProtocolsPublication { get { return ByClassID(ClassCancelProtocolsPublication); } }
	}
}
