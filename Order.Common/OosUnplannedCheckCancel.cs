/*
 * Records the cancellation of an OosUnplannedCheck, holding the cancelled check, when the
 * cancellation was published, its text, a print-form file and a child list of attached files. It
 * is saved through ORM.Engine like the check itself.
 */
namespace Order.Common
{
	using System;
	using ORM.Engine;

	[Serializable]
	[CommonTableName(InsertTableName = "[TELSAVEL_REESTR.Archives.Insert].[dbo].[OOS_UnplannedCheckCancel]", SelectTableName = "[TELSAVEL_REESTR.Archives.Insert].[dbo].[OOS_UnplannedCheckCancel]", UpdateTableName = "[TELSAVEL_REESTR.Archives].[dbo].[OOS_UnplannedCheckCancel]")]
	public class OosUnplannedCheckCancel : BaseObject
	{
		/// <summary>
		/// Все атрибуты БД
		/// </summary>
		public static PathsCollection AllBaseAttributes => AllAttributes;

		/// <summary>
		/// ID в БД
		/// </summary>
		public int ID { get; set; }

		public DateTime PublishDate { get; set; }

		public OosUnplannedCheck UnplannedCheck
		{
			get; set;
		}

		public string Text
		{
			get; set;
		}

		public OosUnplannedCheckFile PrintForm { get; set; }

		/// <summary>
		/// Get-only, so the list itself can't be replaced.
		/// </summary>
		public ChildList UnplannedCheckCancelFiles { get; }
	}
}
