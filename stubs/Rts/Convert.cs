// Stands in for the platform's conversions (RTS.Convert): XML Schema dates and repair of mis-decoded text.
using System;
using System.Collections.Generic;
using System.Text;

namespace RTS
{
	public static class Convert
	{
		/// <summary>The XML Schema form of a date and time: 2024-03-05T14:30:00.</summary>
		public static string DateTimeToXmlSchemeString(DateTime value)
		{
			return value.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Text that was UTF-8 read as a single-byte encoding (e.g. "iso8859_1") read again as UTF-8. Characters that
		/// cannot be repaired come out as "?".
		/// </summary>
		public static string RepairXmlEncoding(string text, string encodingName)
		{
			if (text == null)
				return null;
			Encoding single;
			try { single = Encoding.GetEncoding(encodingName.Replace("iso8859_", "iso-8859-")); }
			catch (ArgumentException) { single = Encoding.GetEncoding(28591); }
			var utf8 = new UTF8Encoding(false, false);
			return utf8.GetString(single.GetBytes(text)).Replace('\uFFFD', '?');
		}
	}
}
