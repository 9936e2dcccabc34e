using System;
using ORM.Engine;
using Order.Common.Extensions;

namespace Order.Common
{
	/// <summary>
	/// Признак
	/// </summary>
	[Serializable]
	public class Sign : BaseObject
	{
		#region Поля

		/// <summary>
		/// Меньше
		/// </summary>
		public static Sign Меньше
		{
			get
			{
				return Вернуть("ID", 1);
			}
		}

		/// <summary>
		/// Меньше или равно
		/// </summary>
		public static Sign Меньше_или_равно
		{
			get
			{
				return Вернуть("ID", 2);
			}
		}

		/// <summary>
		/// Равно
		/// </summary>
		public static Sign Равно
		{
			get
			{
				return Вернуть("ID", 3);
			}
		}

		/// <summary>
		/// Больше или равно
		/// </summary>
		public static Sign Больше_или_равно
		{
			get
			{
				return Вернуть("ID", 4);
			}
		}

		/// <summary>
		/// Больше
		/// </summary>
		public static Sign Больше
		{
			get
			{
				return Вернуть("ID", 5);
			}
		}


		#endregion

		#region Overrride

		public static new PathsCollection AllBaseAttributes
		{
			get
			{
				return BaseObject.AllBaseAttributes;
			}
		}

		#endregion

		#region Атрибуты

		public byte ID
		{
			get
			{
				return GetValue<byte>("ID");
			}
			set
			{
				SetValue("ID", value);
			}
		}

		/// <summary>
		/// Название
		/// </summary>
		public string Name
		{
			get
			{
				return GetValue<string>("Name");
			}
			set
			{
				SetValue("Name", value);
			}
		}

		/// <summary>
		/// Описание
		/// </summary>
		public string Description
		{
			get
			{
				return GetValue<string>("Description");
			}
			set
			{
				SetValue("Description", value);
			}
		}
		#endregion

		#region Методы

		/// <summary>
		/// Проверяет удовлетворяет ли значение цели допустимым границам
		/// </summary>
		/// <param name="targetNumber">Значение для сравнения</param>
		/// <param name="borderNumber">Граница для сравнения</param>
		/// <returns></returns>
		public bool IsSatisfied(int targetNumber, int borderNumber)
		{
			// Each branch compares this instance against a predefined sign fetched by ID 1 to 5.
			if (this == Меньше)
				return targetNumber < borderNumber;
			else if (this == Меньше_или_равно)
				return targetNumber <= borderNumber;
			else if (this == Равно)
				return targetNumber == borderNumber;
			else if (this == Больше_или_равно)
				return targetNumber >= borderNumber;
			else if (this == Больше)
				return targetNumber > borderNumber;

			// Any sign other than the five predefined ones imposes no limit, so every value
			// satisfies it.
			return true;
		}

		/// <summary>
		/// Возвращает целочисленное значение удалённость цели от границы согласно заданному знаку
		/// </summary>
		/// <param name="targetNumber">Значение для сравнения</param>
		/// <param name="borderNumber">Граница для сравнения</param>
		/// <returns></returns>
		public int GetDistanceFromBorder(int targetNumber, int borderNumber)
		{
			if (IsSatisfied(targetNumber, borderNumber))
				return 0;

			// For Меньше with equal numbers the check fails but the difference is still 0, so a
			// zero result alone does not mean the value satisfies the sign.
			return targetNumber - borderNumber;
		}

		#endregion
	}
}
