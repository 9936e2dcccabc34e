/*
 * Lookup record for a contract's term of validity, identified by an integer ID and carrying a
 * Name. Both values are kept in the base object under keys equal to the property names.
 */
using System;

namespace Order.Common
{
    /// <summary>
    /// Срок действия договора.
    /// </summary>
    [global::System.Serializable]
    public class ExpirationType : global::ORM.Engine.BaseObject
	{
		/// <summary>
		/// The new modifier hides the base class's static member of this name.
		/// </summary>
		public new static global::ORM.Engine.PathsCollection AllBaseAttributes { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return default(global::ORM.Engine.PathsCollection); } }

		/// <summary>
		/// PK
		/// </summary>
		public int ID
        {
			// Get<int> returns a value type, so callers always receive a number, never null.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return Get<int>("ID"); }
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { Set("ID", value); }
		}

		/// <summary>
		/// Имя
		/// </summary>
		public string Name { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return Get<string>("Name"); } [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { Set("Name", value); } }
	}
}
