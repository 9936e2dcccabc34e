using System;
using ORM.Engine;

namespace Order.Common
{
	public partial class ReductionStage
	{
		/// <summary>
		/// Этап по ключу (Guid записи справочника этапов); null если такого этапа нет.
		/// </summary>
		public static explicit operator ReductionStage(string key)
		{
			return BaseObject.SelectOne<ReductionStage>(new Guid(key));
		}
	}
}
