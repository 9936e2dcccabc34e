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
				// Every step name, known or unknown, yields null here, so callers must accept null
				// for any field of this object.
				return null;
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
					// The count is always zero here, whatever votes or filters exist, so no caller
					// can rely on it being positive or use it as a divisor.
					return 0;
				}
			}

			/// <summary>
			/// Выбор и подстановка экземпляра объекта по имени шага
			/// </summary>
			/// <param name="step">Шаг</param>
			/// <returns>Объект со значением, соответствующим указанному шагу</returns>
			public override object GetAttributeValue(string step)
			{
				// Null is returned for any step, so vote fields of this object carry no value into
				// the template.
				return null;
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
				// Null is returned for every step, so comments and scores per criterion are never
				// supplied from here.
				return null;
			}
		}
	}
}
