using System;
using System.Collections;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	public partial class ReductionProtocol
	{
		/// <summary>Номер версии первого протокола (рассмотрения заявок)</summary>
		public const int FIRST_PROTOCOL_VERSION = 1;

		/// <summary>Имена колонок таблицы протоколов</summary>
		public static class SQLFields2
		{
			public const string Id = "ID";
			public const string IsDelayed = "IsDelayed";
		}

		/// <summary>Файл протокола</summary>
		public ProtocolFile ProtocolFile { get { return GetObjectRef<ProtocolFile>(); } set { SetObjectRef(value); } }

		/// <summary>Файл протокола только со сканом подписи</summary>
		public DocumentFile ProtocolWithScanFile { get { return GetObjectRef<DocumentFile>(); } set { SetObjectRef(value); } }

		/// <summary>Другой файл протокола</summary>
		public DocumentFile OtherFile { get { return GetObjectRef<DocumentFile>(); } set { SetObjectRef(value); } }

		/// <summary>Число участников, подавших предложения</summary>
		public int ParticipantSendingBidsCount { get { return GetPropertyValue<int>(); } set { SetPropertyValue(value); } }

		/// <summary>Дата публикации протокола</summary>
		public DateTime? PublicationDate { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }

		/// <summary>Дата и время протокола</summary>
		public DateTime? ProtocolDateTime { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }

		/// <summary>Дата публикации на zakupki.gov.ru</summary>
		public DateTime? ZakupkiGovPublicationDate { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }

		/// <summary>Дата события протокола (публикации)</summary>
		public DateTime OccurDate { get { return GetPropertyValue<DateTime>(); } set { SetPropertyValue(value); } }

		/// <summary>Номер редакции протокола</summary>
		public int RevisionNumber { get { return GetPropertyValue<int>(); } set { SetPropertyValue(value); } }

		/// <summary>Тип протокола (то же, что ProtocolType)</summary>
		public ProtocolType Type { get { return ProtocolType; } }

		/// <summary>Объект процедуры, по которому составлен протокол (например, объект лота)</summary>
		public IReductionProtocolProcedure Procedure { get { return GetObjectRef<BaseObject>() as IReductionProtocolProcedure; } set { SetObjectRef((BaseObject)value); } }

		/// <summary>Номер версии протокола процедуры (1 - первый протокол)</summary>
		public int Version { get { return GetPropertyValue<int>(); } set { SetPropertyValue(value); } }

		/// <summary>
		/// Протокол процедуры, подлежащий замещению по исполнению предписания: последний по дате
		/// изменения протокол того типа, который предписание требует заменить; null если его нет.
		/// </summary>
		public static ReductionProtocol GetProtocolForSubstitution(Reduction reduction, ComplaintExecution complaintExecution)
		{
			var protocolType = complaintExecution.ProtocolTypeToReplace;
			if (protocolType == null)
				return null;

			return SearchByAttributes<ReductionProtocol>(new Hashtable { { "Reduction", reduction }, { "ProtocolType.ID", protocolType.ID } })
				.OrderByDescending(p => p.ChangeDate)
				.FirstOrDefault();
		}
	}
}
