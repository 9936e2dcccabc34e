/*
 * Holds one unplanned check record, saved through ORM.Engine with inserts and selects on one
 * database's table and updates on another's. It stores the check's numbers and version, its dates,
 * the inspecting organization, violation and result details, a print-form file, and child lists of
 * checked subjects, orders and files. OosUnplannedCheckCancel and OosUnplannedCheckFile refer back
 * to it. Its nullable dates carry XmlIgnore, so XmlSerializer leaves them out while the
 * non-nullable dates are written.
 */
namespace Order.Common
{
	using System;
	using System.Xml.Serialization;
	using ORM.Engine;

	[Serializable]
	[CommonTableName(InsertTableName = "[TELSAVEL_REESTR.Archives.Insert].[dbo].[OOS_UnplannedCheck]", SelectTableName = "[TELSAVEL_REESTR.Archives.Insert].[dbo].[OOS_UnplannedCheck]", UpdateTableName = "[TELSAVEL_REESTR.Archives].[dbo].[OOS_UnplannedCheck]")]
	public class OosUnplannedCheck : BaseObject
	{
		#region  Поля и свойства

		/// <summary>
		/// Все атрибуты БД
		/// </summary>
		public static PathsCollection AllBaseAttributes => AllAttributes;

		public int ID { get; set; }

		public string CheckNumber { get; set; }

		public int VersionNumber { get; set; }

		public string ModificationInfo { get; set; }

		public DateTime CreateDate { get; set; }

		public DateTime PublishDate { get; set; }

		public OosOrganizationReference Inspector { get; set; }

		/// <summary>
		/// Дата проведения
		/// </summary>
		[XmlIgnore]
		public DateTime? InspectionDate { get; set; }

		/// <summary>
		/// Место проведения
		/// </summary>
		public string InspectionPlace { get; set; }

		public string ViolationInfoSource { get; set; }

		/// <summary>
		/// Дата получения информации о размещенных нарушениях 
		/// </summary>
		[XmlIgnore]
		public DateTime? ViolationInfoReceivingDate { get; set; }

		public string CheckResultNumber { get; set; }

		public string PrescriptionNumber { get; set; }

		public OosAuthorityType AuthorityType { get; set; }

		public string AuthorityName { get; set; }

		/// <summary>
		/// DesDate is a non-nullable DateTime, unlike the optional dates, so it always holds a
		/// value: default(DateTime) when none is assigned.
		/// </summary>
		public DateTime DesDate
		{
			get; set;
		}

		public string DesNumber
		{
			get; set;
		}

		public string CheckedObjectInfo { get; set; }

		public OosUnplannedCheckFile PrintForm { get; set; }

		/// <summary>
		/// The three ChildList properties have only getters, so callers work with the lists they
		/// return and cannot put other instances in their place.
		/// </summary>
		public ChildList CheckedSubjects { get; }

		public ChildList CheckedOrders { get; }

		public ChildList UnplannedCheckFiles { get; }

		/// <summary>
		/// Дата начала периода деятельности
		/// </summary>
		[XmlIgnore]
		public DateTime? PeriodStartDate { get; set; }

		/// <summary>
		/// Дата окончания периода деятельности
		/// </summary>
		[XmlIgnore]
		public DateTime? PeriodEndDate { get; set; }

		public string BaseOther { get; set; }

		/// <summary>
		/// Тип внеплановой проверки
		/// </summary>
		public OosInspectionType InspectionType { get; set; }

		public string ParentCheckPlanNumber { get; set; }

		public string ParentUnplannedCheckNumber { get; set; }

		public string CheckedObjectOtherInfo { get; set; }

		#endregion //  Поля и свойства
	}
}
