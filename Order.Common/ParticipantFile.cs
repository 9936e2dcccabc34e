using System;
using ORM.Engine;
using Services.Common;

namespace Order.Common
{
	/// <SUMMARY>
	/// Файл участника
	/// </SUMMARY>
	[Serializable]
	public class ParticipantFile : DocumentFile
	{
		#region [.static CalculateProperty.]
		/// <SUMMARY>
		/// Виды документов
		/// </SUMMARY>
		public static string[] DocumentNameTypes => (string[])null;
		#endregion

		#region [.static if.]
		/// <SUMMARY>
		/// Список путей всех атрибутов класса
		/// </SUMMARY>
		public static PathsCollection AllBaseAttributes { get; }
		#endregion

		/// <SUMMARY>
		/// Участник
		/// </SUMMARY>
		public Participant Participant { get; set; }

		/// <SUMMARY>
		/// Изменения
		/// </SUMMARY>
		public Participant Changes { get; set; }

		/// <SUMMARY>
		/// Соглашение 223
		/// </SUMMARY>
		public Participant Agreement223 { get; set; }

		/// <SUMMARY>
		/// Подпись оператора ЭТП
		/// </SUMMARY>
		public byte[] OperatorSignature { get; set; }
	}
}
