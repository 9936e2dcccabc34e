/*
 * A serializable entity with an integer ID and a string Name, each read and written through the
 * inherited Get and Set under a string key equal to the property name.
 */
namespace Order.Common
{
    using System;
    using ORM.Engine;

    /// <summary>
    /// Вид жалобы
    /// </summary>
	[Serializable]
	public partial class ComplaintCardType : BaseObject
	{
		static ComplaintCardType()
		{
		}

		#region Базовые свойства

		/// <summary>
		/// Declared with new, so it hides the base member only when accessed through this type, and
		/// then yields null.
		/// </summary>
		public static new PathsCollection AllBaseAttributes
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		public int ID
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// The key must match the one the setter uses, or reads and writes would go to
				// different entries.
				return Get<int>("ID");
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Set("ID", value);
			}
		}

		public  string Name
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Get<string>("Name");
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Set("Name", value);
			}
		}

		#endregion
	}
}
