using ORM.Engine;
using System;

namespace Order.Common
{
	/// <summary>
	/// Serializable lets instances be copied by value across serialization boundaries; adds nothing
	/// to BaseObject.
	/// </summary>
	//[Serializable] declared in Reduction.cs
	public partial class Reduction : BaseObject
	{
	}
}
