using ORM.Engine;
using System;
using System.Data.SqlTypes;

namespace Order.Common
{
	[Serializable]
	public class UserType : BaseObject
	{
		/// <summary>
		/// Each access reads the stored row with the ID.
		/// </summary>
		public static UserType Оператор => GetPregeneratedObject<UserType>(1);

		public static UserType Контролирующий_орган => GetPregeneratedObject<UserType>(2);

		/// <summary>
		/// Returns a fresh, empty path collection on every access.
		/// </summary>
		public static PathsCollection AllBaseAttributes => new PathsCollection(new string[0]);

		public int ID
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}
	}
}
