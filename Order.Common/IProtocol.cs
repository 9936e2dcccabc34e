using System.Collections.Generic;

namespace Order.Common
{
	/// <summary>A protocol of a procedure with the lot participants it decides on.</summary>
	public interface IProtocol<T>
	{
		IEnumerable<T> LotParticipants { get; }
	}
}
