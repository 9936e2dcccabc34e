// Stands in for the platform's common functions (RTS.CommonFunctions): the Y/N flags of the database.
using System;

namespace RTS
{
	public static class CommonFunctions
	{
		/// <summary>"Y" (any case) is true; anything else, null included, is false.</summary>
		public static bool ConvertYesNoToBool(string value)
		{
			return string.Equals(value == null ? null : value.Trim(), "Y", StringComparison.OrdinalIgnoreCase);
		}

		public static string ConvertBoolToYesNo(bool value)
		{
			return value ? "Y" : "N";
		}
	}
}
