using System;
using ORM.Engine;
using Services.Common;

namespace Order.Common
{
	/// <SUMMARY>
	/// Критерии отбора победителя
	/// </SUMMARY>
	[Serializable]
	public class LotParticipantPreference : BaseObject
	{
		#region [.static if.]
		/// <SUMMARY>
		/// Список путей всех атрибутов класса
		/// </SUMMARY>
		public static PathsCollection AllBaseAttributes { get; }
		#endregion

		/// <summary>
		/// Identifier of the criterion record. Enable is nullable, so a criterion can be switched
		/// on, switched off or not set, and code that reads it must handle the null case.
		/// </summary>
		public int ID { get; set; }

		/// <SUMMARY>
		/// Лот участника
		/// </SUMMARY>
		public LotParticipant LotParticipant { get; set; }

		/// <SUMMARY>
		/// Критерий отбора
		/// </SUMMARY>
		public string Name { get; set; }

		/// <SUMMARY>
		/// Включен
		/// </SUMMARY>
		public bool? Enable { get; set; }

		/// <SUMMARY>
		/// Преференция
		/// </SUMMARY>
		public ReductionPreference ReductionPreference { get; set; }
	}
}
