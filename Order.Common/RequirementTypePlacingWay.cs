using System;
using ORM.Engine;
using Order.Common.Extensions;

namespace Order.Common
{
	/// <summary>
	/// Правило подходит ли данный способа размещения для данного типа требования
	/// </summary>
	[Serializable]
	public class RequirementTypePlacingWay : BaseObject
	{
		/// <summary>
		/// Initializes the base attribute paths with PlacingWay and RequirementType, the two
		/// entities this rule links.
		/// </summary>
		public static new PathsCollection AllBaseAttributes
		{
			get
			{
				return BaseObject.AllBaseAttributes.Инициализировать<PlacingWay, RequirementType>();
			}
		}

		public int ID
		{
			get
			{
				return GetValue<int>("ID");
			}
			set
			{
				SetValue("ID", value);
			}
		}

		/// <summary>
		/// Тип требования
		/// </summary>
		public RequirementType RequirementType
		{
			get
			{
				// The stored attribute key is "TypeRole", not the property name; the getter and
				// setter must keep the same key.
				return GetAttribute<RequirementType>("TypeRole");
			}
			set
			{
				SetAttribute("TypeRole", value);
			}
		}

		/// <summary>
		/// Способ размещения
		/// </summary>
		public PlacingWay PlacingWay
		{
			get
			{
				return GetAttribute<PlacingWay>("PlacingWay");
			}
			set
			{
				SetAttribute("PlacingWay", value);
			}
		}
	}
}
