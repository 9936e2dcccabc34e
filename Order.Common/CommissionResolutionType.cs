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
        public static CommissionResolutionType Без_комиссии { get { return GetPregeneratedObject<CommissionResolutionType>(1); } }
		/// <summary>
		/// Только общее решение комиссии.
		/// </summary>
		public static CommissionResolutionType Только_общее_решение_комиссии { get { return GetPregeneratedObject<CommissionResolutionType>(2); } }
		/// <summary>
		/// С решением каждого члена комиссии.
		/// </summary>
		public static CommissionResolutionType С_решением_каждого_члена_комиссии { get { return GetPregeneratedObject<CommissionResolutionType>(3); } }
		/// <summary>
		/// Единогласное решение комиссии.
		/// </summary>
		public static CommissionResolutionType Единогласное_решение_комиссии { get { return GetPregeneratedObject<CommissionResolutionType>(4); } }

		/// <summary>
		/// Все хранимые в БД свойства объекта, включая поля обратных связей
		/// </summary>
		public static PathsCollection AllBaseAttributes { get { return null; } }

		public int ID
		{
			get { return Get<int>("ID"); }
			set { Set("ID", value); }
		}

		public string Name
		{
			get { return Get<string>("Name"); }
			set { Set("Name", value); }
		}

		#endregion

	}
}
