using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// Заявка участника на лот процедуры (Reduction): ценовые предложения, статус рассмотрения, блокировки.
	/// </summary>
	[Serializable]
	public partial class LotParticipant : BaseObject
	{
		/// <summary>Таблица заявок</summary>
		public const string SQLTableName = "LotParticipant";

		/// <summary>Имена колонок таблицы заявок</summary>
		public static class SQLFields
		{
			public const string ReductionId = "Reduction_ID";
		}

		/// <summary>Поля, по которым сортируется список заявок.</summary>
		public static class Sorting
		{
			public enum Field
			{
				BoardDate
			}
		}

		/// <summary>Путь к идентификатору заявки</summary>
		public static PropertyPath AtLotParticipantID { get { return new PropertyPath("ID"); } }

		/// <summary>Путь к наименованию лота заявки</summary>
		public static PropertyPath AtLotParticipantLotName { get { return new PropertyPath("Reduction.Subject"); } }

		/// <summary>
		/// Условия отбора заявок; незаданное условие не ограничивает выборку.
		/// </summary>
		public class Filter
		{
			public int? LotIdEqual { get; set; }
			public int? StatusIdEqual { get; set; }
			public bool? IsContractor { get; set; }
		}

		/// <summary>
		/// Заявки, удовлетворяющие всем заданным условиям фильтра, в порядке идентификаторов.
		/// </summary>
		public static IEnumerable<LotParticipant> Find(Filter filter)
		{
			return SearchByAttributes<LotParticipant>()
				.Where(lp => filter.LotIdEqual == null || (lp.Reduction != null && lp.Reduction.ObjectID == filter.LotIdEqual))
				.Where(lp => filter.StatusIdEqual == null || (lp.Status != null && lp.Status.ObjectID == filter.StatusIdEqual))
				.Where(lp => filter.IsContractor == null || lp.IsContractor == filter.IsContractor)
				.OrderBy(lp => lp.ID)
				.ToList();
		}

		public int ID { get { return GetPropertyValue<int>(); } set { SetPropertyValue(value); } }

		/// <summary>Процедура (лот), на которую подана заявка</summary>
		public Reduction Reduction { get { return GetObjectRef<Reduction>(); } set { SetObjectRef(value); } }

		/// <summary>Участник, подавший заявку</summary>
		public Participant Participant { get { return GetObjectRef<Participant>(); } set { SetObjectRef(value); } }

		/// <summary>Площадка, через которую подана заявка</summary>
		public Etp Etp { get { return GetObjectRef<Etp>(); } set { SetObjectRef(value); } }

		/// <summary>Тарифицируемая услуга заявки</summary>
		public TariffService TariffService { get { return GetObjectRef<TariffService>(); } set { SetObjectRef(value); } }

		/// <summary>Статус заявки</summary>
		public LotParticipantStatus Status { get { return GetObjectRef<LotParticipantStatus>(); } set { SetObjectRef(value); } }

		/// <summary>Начальная (максимальная) цена лота заявки</summary>
		public decimal StartPrice { get { return GetPropertyValue<decimal>(); } set { SetPropertyValue(value); } }

		/// <summary>Номер заявки</summary>
		public int? ApplicationNumber { get { return GetPropertyValue<int?>(); } set { SetPropertyValue(value); } }

		/// <summary>Номер заявки в выгрузке (тот же, что ApplicationNumber)</summary>
		public int? BidNumber { get { return ApplicationNumber; } }

		/// <summary>Время публикации заявки</summary>
		public DateTime? Published { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }

		/// <summary>Организация участника</summary>
		public int OrganizationId { get { return GetPropertyValue<int>(); } set { SetPropertyValue(value); } }

		/// <summary>Организация участника по типу аккредитации</summary>
		public int OrgAccreditationTypeOrganizationId { get { return GetPropertyValue<int>(); } set { SetPropertyValue(value); } }

		/// <summary>Ценовое предложение</summary>
		public decimal? Price { get { return GetPropertyValue<decimal?>(); } set { SetPropertyValue(value); } }

		/// <summary>Ценовое предложение с учётом преференций</summary>
		public decimal? PriceWithPreference { get { return GetPropertyValue<decimal?>(); } set { SetPropertyValue(value); } }

		/// <summary>Лучшее (последнее) ценовое предложение участника в торгах</summary>
		public decimal Index { get { return GetPropertyValue<decimal>(); } set { SetPropertyValue(value); } }

		/// <summary>Время последнего ценового предложения</summary>
		public DateTime? LastOfferDate { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }

		/// <summary>Заявка отозвана</summary>
		public bool IsCancel { get { return GetPropertyValue<bool>(); } set { SetPropertyValue(value); } }

		/// <summary>Заявка признана победившей</summary>
		public bool IsWinner { get { return GetPropertyValue<bool>(); } set { SetPropertyValue(value); } }

		/// <summary>С участником заключается контракт</summary>
		public bool IsContractor { get { return GetPropertyValue<bool>(); } set { SetPropertyValue(value); } }

		/// <summary>Участник - юридическое лицо (данные в CompanyUser), иначе физическое лицо или ИП (данные в IPUser)</summary>
		public bool IsVendor { get { return GetPropertyValue<bool>(); } set { SetPropertyValue(value); } }

		/// <summary>Данные участника - юридического лица</summary>
		public CompanyUser CompanyUser { get { return GetObjectRef<CompanyUser>(); } set { SetObjectRef(value); } }

		/// <summary>Данные участника - физического лица или ИП</summary>
		public IPUser IPUser { get { return GetObjectRef<IPUser>(); } set { SetObjectRef(value); } }

		public string ParticipantINN { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public string ParticipantKPP { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public string ParticipantDistribPlace { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }

		/// <summary>Реквизиты участника для отчёта по заказчикам</summary>
		public string RTSValueHasBeenDeprived { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public string TerritoryCode { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public DateTime? SpecifiedBoardDate { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }
		public string PostIndex { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public string Street { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public string House { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public string City { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public string RegionCode { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }

		/// <summary>Обеспечение заявки заблокировано</summary>
		public bool IsBlocked { get { return GetPropertyValue<bool>(); } set { SetPropertyValue(value); } }

		/// <summary>Обеспечение заявки разблокировано</summary>
		public bool Unblocked { get { return GetPropertyValue<bool>(); } set { SetPropertyValue(value); } }

		/// <summary>Блокировка снята технически (до окончательного события разблокировки)</summary>
		public bool? TechnicalUnblocked { get { return GetPropertyValue<bool?>(); } set { SetPropertyValue(value); } }

		/// <summary>Дата снятия технической разблокировки</summary>
		public DateTime UnTechnicalUnblockDate { get { return GetPropertyValue<DateTime>(); } set { SetPropertyValue(value); } }

		/// <summary>Дата разблокировки обеспечения</summary>
		public DateTime? UnblockDate { get { return GetPropertyValue<DateTime?>(); } set { SetPropertyValue(value); } }

		/// <summary>Пользователь, от имени которого создаются события разблокировки без инициатора</summary>
		public User UninitiatedForFOUser { get { return GetObjectRef<User>(); } set { SetObjectRef(value); } }

		/// <summary>Заявки прошлой версии процедуры, от которых унаследована блокировка</summary>
		public List<LotParticipant> ParentLotParticipants
		{
			get
			{
				var list = GetPropertyValue<List<LotParticipant>>();
				if (list == null)
				{
					list = new List<LotParticipant>();
					SetPropertyValue(list);
				}
				return list;
			}
		}

		/// <summary>События разблокировки обеспечения заявки, в порядке добавления</summary>
		public List<LotParticipantUnblockEvent> UnblockEvents
		{
			get
			{
				var list = GetPropertyValue<List<LotParticipantUnblockEvent>>();
				if (list == null)
				{
					list = new List<LotParticipantUnblockEvent>();
					SetPropertyValue(list);
				}
				return list;
			}
		}

		/// <summary>Проставить дату разблокировки обеспечения</summary>
		public void UpdateUnblockDate(DateTime? unblockDate)
		{
			UnblockDate = unblockDate;
		}

		/// <summary>Добавить событие разблокировки</summary>
		public void AddUnblockEvent(LotParticipantUnblockEvent unblockEvent)
		{
			UnblockEvents.Add(unblockEvent);
		}

		/// <summary>Последнее постоянное (не техническое) событие разблокировки, null если его нет</summary>
		public LotParticipantUnblockEvent GetPermanentUnblockEvent()
		{
			return UnblockEvents.LastOrDefault(e => e.IsPermanent);
		}

		/// <summary>
		/// Сумма обеспечения заявки: обеспечение участия в торгах лота процедуры.
		/// </summary>
		public decimal WhatMaintenanceSum()
		{
			return Reduction != null && Reduction.ReductionLot != null ? Reduction.ReductionLot.TradeMaintenanceSum : 0m;
		}
	}

	/// <summary>
	/// Данные участника - юридического лица, как они выводятся в протоколы
	/// </summary>
	[Serializable]
	public class CompanyUser : BaseObject
	{
		/// <summary>Сокращённое наименование по учредительным документам</summary>
		public string ENTURUL { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public string ShortName { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public string OrgName { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public string FullName { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public string INN { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public string KPP { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		/// <summary>Юридический адрес</summary>
		public string YERLINE { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		/// <summary>Фактический адрес</summary>
		public string REALLINE { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public string TEL { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		/// <summary>Адрес электронной почты</summary>
		public string E_MAIL { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
	}

	/// <summary>
	/// Данные участника - физического лица или ИП, как они выводятся в протоколы
	/// </summary>
	[Serializable]
	public class IPUser : BaseObject
	{
		public string ShortName { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public string FullName { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public string INN { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public string KPP { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public string ADDRESS { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public string EMail { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
		public string PnoneFax { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
	}
}
