using ORM.Engine;
using System;
using System.Data.SqlTypes;

namespace Order.Common
{
	[Serializable]
	public class UserType : BaseObject
	{
		/// <summary>
		/// Each access builds a new instance with only ID set, so Name stays null here.
		/// </summary>
		public static UserType Оператор => new UserType { ID = 1 };

		public static UserType Контролирующий_орган => new UserType { ID = 2 };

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
