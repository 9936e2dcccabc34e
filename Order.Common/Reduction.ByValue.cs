using System;
using System.Security.Cryptography;
using System.Xml.Serialization;
using ORM.Engine;
using Services.Common.Exceptions;

namespace Order.Common
{
	/// <summary>
	/// Serializable lets instances be copied by value between components.
	/// </summary>
	//[Serializable] declared in Reduction.cs
	public partial class Reduction: BaseObject
	{
	}
}
