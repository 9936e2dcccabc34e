using ORM.Engine;

namespace Order.Common
{
	public partial class LogonHistory
	{
		/// <summary>Every stored attribute of a logon history record.</summary>
		private static PathsCollection LogonHistory_AllBaseAttributes()
		{
			return global::TELSAVEL.Professional.ORM.Engine.Utils.TypeHelper.GetAllAttributesByType(typeof(LogonHistory));
		}
	}
}
