/*
 * Lookup record for a kind of violation, holding an integer ID and a Name in the base object under
 * string keys.
 */
using System;

namespace Order.Common
{
    /// <summary>
    /// Тип нарушения
    /// </summary>
    [global::System.Serializable]
    public class ViolationType : global::ORM.Engine.BaseObject
	{
		public new static global::ORM.Engine.PathsCollection AllBaseAttributes { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return default(global::ORM.Engine.PathsCollection); } }

		/// <summary>
		/// PK
		/// </summary>
		public int ID
        {
			// The literal "ID" passed to Get and Set must match the stored attribute name exactly.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return Get<int>("ID"); }
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { Set("ID", value); }
		}

		/// <summary>
		/// Nothing here checks Name for null or empty; the getter returns whatever string is
		/// stored, with no trimming or fallback.
		/// </summary>
		public string Name { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return Get<string>("Name"); } [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { Set("Name", value); } }
	}
}
