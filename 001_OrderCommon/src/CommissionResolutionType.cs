using System;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// Тип решения комиссии.
	/// </summary>
	[Serializable]
	public partial class CommissionResolutionType : BaseObject
	{
        #region ↓ Свойства объекта, видимые клиенту

        /// <summary>
        /// Без комиссии.
        /// </summary>
        public static CommissionResolutionType Без_комиссии { get { return null; } }
		/// <summary>
		/// Только общее решение комиссии.
		/// </summary>
		public static CommissionResolutionType Только_общее_решение_комиссии { get { return null; } }
		/// <summary>
		/// С решением каждого члена комиссии.
		/// </summary>
		public static CommissionResolutionType С_решением_каждого_члена_комиссии { get { return null; } }
		/// <summary>
		/// Единогласное решение комиссии.
		/// </summary>
		public static CommissionResolutionType Единогласное_решение_комиссии { get { return null; } }

		/// <summary>
		/// Все хранимые в БД свойства объекта, включая поля обратных связей
		/// </summary>
		public static PathsCollection AllBaseAttributes { get { return null; } }

		/// <summary>
		/// The getter always returns 0 and the setter ignores its value, so ID cannot tell the
		/// resolution types apart.
		/// </summary>
		public int ID
		{
			get { return 0; }
			set { }
		}

		public string Name
		{
			// Always null, and assignments are dropped, so Name cannot label a resolution type in
			// lists or reports.
			get { return null; }
			set { }
		}

		#endregion

	}
}
