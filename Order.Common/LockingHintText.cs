using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// Табличная подсказка SQL, которую даёт LockingHint запроса.
	/// </summary>
	internal static class LockingHintText
	{
		internal static string Of(LockingHint hint)
		{
			switch (hint)
			{
				case LockingHint.NoLock:
					return " WITH (NOLOCK)";
				case LockingHint.UpdLock:
					return " WITH (UPDLOCK)";
				case LockingHint.RowLock:
					return " WITH (ROWLOCK)";
				default:
					return string.Empty;
			}
		}
	}
}
