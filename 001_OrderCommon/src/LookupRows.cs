using ORM.Engine;

namespace Order.Common
{
	// The predefined lookup rows of the classes below are found by an attribute value among the stored rows
	// (Вернуть("ID", 1)); a row that is not stored gives null.

	public partial class TradeModule
	{
		private static TradeModule Вернуть(string attribute, object value)
		{
			return LoadObject<TradeModule>(attribute, value);
		}
	}

	public partial class LogonHistoryType
	{
		private static LogonHistoryType Вернуть(string attribute, object value)
		{
			return LoadObject<LogonHistoryType>(attribute, value);
		}
	}

	public partial class Sign
	{
		private static Sign Вернуть(string attribute, object value)
		{
			return LoadObject<Sign>(attribute, value);
		}
	}
}
