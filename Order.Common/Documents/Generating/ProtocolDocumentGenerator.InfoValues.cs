using System;

using BaseTrade.Public.Common;

using ORM.Engine;

using Tender.Public.Common;

using InteropWord = Microsoft.Office.Interop.Word;

namespace Order.Common.Documents.Generating
{
	/// <summary>
	/// Класс, отвечающий за генерацию документов по оценке расчета итоговой оценки членов комиссии по лоту в виде документа MS Word
	/// </summary>
	public abstract partial class ProtocolDocumentGenerator : MSWordDocumentGenerator
	{
		/// <summary>
		/// Класс, содержащий информацию о результате расчета коммерческого предложения по всем необходимым для формирования документа основанию по указанному оценщику и участнику лота
		/// </summary>
		[Serializable]
		protected partial class CommissionResultInfo : BaseObject
		{

			/// <summary>
			/// Выбор и подстановка экземпляра объекта по имени шага
			/// </summary>
			/// <param name="step">Шаг</param>
			/// <returns>Объект со значением, соответствующим указанному шагу</returns>
			public override object GetAttributeValue(string step)
			{
				// The row is no stored object: a step names one of its properties.
				var property = GetType().GetProperty(step);
				return property != null ? property.GetValue(this, null) : base.GetAttributeValue(step);
			}
		}

		/// <summary>
		/// Класс, содержащий информацию о количестве оценок указанного участника водного лота
		/// </summary>
		[Serializable]
		protected partial class LotParticipantCommissionVoteInfo : BaseObject
		{
			/// <summary>
			/// Возвращает количество всех фильтрованных оценок
			/// </summary>
			public int TotalVoteCount
			{
				get
				{
					return AcceptCount + DeclineCount;
				}
			}

			/// <summary>
			/// Выбор и подстановка экземпляра объекта по имени шага
			/// </summary>
			/// <param name="step">Шаг</param>
			/// <returns>Объект со значением, соответствующим указанному шагу</returns>
			public override object GetAttributeValue(string step)
			{
				var property = GetType().GetProperty(step);
				return property != null ? property.GetValue(this, null) : base.GetAttributeValue(step);
			}
		}

		/// <summary>
		/// Класс, содержащий информацию о комментариях и баллах членов комиссии по оценке участника водного лота по основанию
		/// </summary>
		[Serializable]
		protected partial class LotParticipantVoteCommentsInfo : BaseObject
		{
			/// <summary>
			/// Выбор и подстановка экземпляра объекта по имени шага
			/// </summary>
			/// <param name="step">Шаг</param>
			/// <returns>Объект со значением, соответствующим указанному шагу</returns>
			public override object GetAttributeValue(string step)
			{
				var property = GetType().GetProperty(step);
				return property != null ? property.GetValue(this, null) : base.GetAttributeValue(step);
			}
		}
	}
}
