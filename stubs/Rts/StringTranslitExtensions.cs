// Stands in for the platform's string extension EncodeToSafeTranslit (RTS): file-name-safe, transliterated text.
using System;
using System.Collections.Generic;
using System.Text;

namespace RTS
{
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
