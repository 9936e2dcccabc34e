// Stands in for the platform's conversions (RTS.Convert, RTS.CommonFunctions, the string extension EncodeToSafeTranslit).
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

	public static class StringTranslitExtensions
	{
		private static readonly Dictionary<char, string> Latin = new Dictionary<char, string>
		{
			{'а',"a"},{'б',"b"},{'в',"v"},{'г',"g"},{'д',"d"},{'е',"e"},{'ё',"e"},{'ж',"zh"},{'з',"z"},{'и',"i"},{'й',"y"},
			{'к',"k"},{'л',"l"},{'м',"m"},{'н',"n"},{'о',"o"},{'п',"p"},{'р',"r"},{'с',"s"},{'т',"t"},{'у',"u"},{'ф',"f"},
			{'х',"kh"},{'ц',"ts"},{'ч',"ch"},{'ш',"sh"},{'щ',"shch"},{'ъ',""},{'ы',"y"},{'ь',""},{'э',"e"},{'ю',"yu"},{'я',"ya"}
		};

		/// <summary>
		/// The text safe for a file name: characters not allowed in file names become "_", and with
		/// <paramref name="translit"/> Cyrillic letters are written in Latin ones (Ж gives Zh).
		/// </summary>
		public static string EncodeToSafeTranslit(this string text, bool translit)
		{
			if (text == null)
				return null;
			var invalid = System.IO.Path.GetInvalidFileNameChars();
			var result = new StringBuilder(text.Length);
			foreach (var c in text)
			{
				string latin;
				if (Array.IndexOf(invalid, c) >= 0)
					result.Append('_');
				else if (translit && Latin.TryGetValue(char.ToLowerInvariant(c), out latin))
					result.Append(char.IsUpper(c) && latin.Length > 0 ? char.ToUpperInvariant(latin[0]) + latin.Substring(1) : latin);
				else
					result.Append(c);
			}
			return result.ToString();
		}
	}
}
