// Stands in for the platform's service core library: Services.Common.Core.Exceptions.LogicalException,
// the exception that carries a business refusal (as opposed to a technical failure).
using System;

namespace Services.Common.Core.Exceptions
{
	[Serializable]
	public class LogicalException : Exception
	{
		public LogicalException(string message) : base(message) { }
	}
}
