using System;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// An entry of the address classifier (КЛАДР): a region, district or place.
	/// </summary>
	[Serializable]
	public partial class Kladr : BaseObject
	{
		public int ID
		{
			get { return GetValue<int>("ID"); }
			set { SetValue("ID", value); }
		}

		/// <summary>The classifier code; its first two digits are the region of the Russian Federation.</summary>
		public string Code
		{
			get { return GetValue<string>("Code"); }
			set { SetValue("Code", value); }
		}

		public string Name
		{
			get { return GetValue<string>("Name"); }
			set { SetValue("Name", value); }
		}

		/// <summary>The code of the region of the Russian Federation: the first two digits of Code (null without a code).</summary>
		public string CodeRegionRF
		{
			get
			{
				var code = Code;
				return string.IsNullOrEmpty(code) ? null : code.Length <= 2 ? code : code.Substring(0, 2);
			}
		}
	}
}
