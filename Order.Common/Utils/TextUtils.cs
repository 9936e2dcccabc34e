#region Usings

using System;

#endregion

namespace Order.Common.Utils
{
    /// <summary>
	/// Helper functions for working with text
	/// </summary>
	public static class TextUtils
	{
		/// <summary>
		/// Try to parse name into three parts: last name, first name and middle name
		/// </summary>
		/// <param name="fullName">Name to parse</param>
		/// <param name="lastName">Returned last name parsed</param>
		/// <param name="firstName">Returned first name parsed</param>
		/// <param name="middleName">Returned middle name parsed</param>
		/// <returns>True, if at least last name has been parsed, False - otherwise</returns>
		public static bool TryParseFullName(string fullName, out string lastName, out string firstName,
			out string middleName)
		{
			// All three outputs are reset first, so they are null on every false return and for
			// any part that is missing.
			lastName = firstName = middleName = null;
			if (String.IsNullOrWhiteSpace(fullName))
			{
				return false;
			}

			var fullNameSplit = fullName.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// Four or more words are rejected as a whole. For example, "A B C D" gives false with
			// all outputs null.
			if ((fullNameSplit.Length == 0) || (fullNameSplit.Length > 3))
			{
				return false;
			}

			int count = 0;
			// Word order is last name, first name, middle name. "Ivanov Ivan" gives a null middle
			// name.
			lastName = fullNameSplit[count];
			if (fullNameSplit.Length > ++count)
			{
				firstName = fullNameSplit[count];
				if (fullNameSplit.Length > ++count)
				{
					middleName = fullNameSplit[count];
				}
			}

			return true;
		}

		/// <summary>
		/// Method truncates string to specified length
		/// </summary>
		/// <param name="text">String to truncate</param>
		/// <param name="maxLength">String maximum length</param>
		/// <param name="checkNewLines">If true then throw string subsequence before next EOL if present </param>
		/// <returns></returns>
		public static string Truncate(this string text, int maxLength, bool checkNewLines = true)
		{
			// Both null and "" return null, not the input.
			if (string.IsNullOrEmpty(text))
				return null;

			// With checkNewLines, the length compared is the part from the first CR or LF to the
			// end. With no line break, IndexOfAny returns -1, so the length is Length+1. For
			// example, "abc\nde" has length 6, the break is at 3, so 3 is compared with maxLength.
			var lengthToCut = text.Length -
							  ((checkNewLines) ?
								  text.IndexOfAny(new[] { '\r', '\n' })
								  : 0);

		    // The cut always keeps the first maxLength characters, with trailing CR/LF trimmed
		    // off. maxLength above text.Length throws here.
		    return lengthToCut > maxLength ? text.Substring(0, maxLength).TrimEnd('\r', '\n') : text;
		}

		/// <summary>
		/// Method finds all occurrences of a substring in a text ignoring case
		/// </summary>
		/// <param name="text">Text to search in</param>
		/// <param name="substring">Substring to search</param>
		/// <returns>The number of times a substring was found in a text</returns>
		public static int GetSubstringOccurrencesCount(this string text, string substring)
		{
			if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(substring))
				return 0;

			var matchesCount = 0;
			var index = text.IndexOf(substring, 0, StringComparison.OrdinalIgnoreCase);
			while (index >= 0)
			{
				matchesCount++;
				// The search resumes after the whole match, so matches do not overlap. "aaaa" with
				// "aa" gives 2.
				index = text.IndexOf(substring, index + substring.Length, StringComparison.OrdinalIgnoreCase);
			}

			return matchesCount;
		}
	}
}
