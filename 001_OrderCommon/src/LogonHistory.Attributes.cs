using ORM.Engine;

namespace Order.Common
{
	public partial class LogonHistory
	{
		/// <summary>Every stored attribute of a logon history record.</summary>
		private static PathsCollection LogonHistory_AllBaseAttributes()
		{
			return TypeHelper.GetAllAttributesByType(typeof(LogonHistory));
		}
	}
}
