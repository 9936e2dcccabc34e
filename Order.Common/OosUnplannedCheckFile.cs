/*
 * Extends DocumentFile with links to the OosUnplannedCheck or OosUnplannedCheckCancel that a file
 * belongs to. It uses the same insert, select and update table split as those types.
 */
namespace Order.Common
{
	using System;
	using ORM.Engine;

	/// <summary>
	/// Файл проверки
	/// </summary>
	[Serializable]
	[CommonTableName(InsertTableName = "[TELSAVEL_REESTR.Archives.Insert].[dbo].[OOS_UnplannedCheckFile]", SelectTableName = "[TELSAVEL_REESTR.Archives.Insert].[dbo].[OOS_UnplannedCheckFile]", UpdateTableName = "[TELSAVEL_REESTR.Archives].[dbo].[OOS_UnplannedCheckFile]")]
	[BaseObjectType(true, true)]
	public class OosUnplannedCheckFile : DocumentFile
	{
		#region  Поля и свойства

		/// <summary>
		/// Все атрибуты БД
		/// </summary>
		public static PathsCollection AllBaseAttributes => AllAttributes;

		public OosUnplannedCheck UnplannedCheck { get; set; }

		/// <summary>
		/// Both links are plain settable properties, so which parent a file belongs to depends on
		/// which one the caller fills.
		/// </summary>
		public OosUnplannedCheckCancel UnplannedCheckCancel { get; set; }

		#endregion //  Поля и свойства
	}
}
