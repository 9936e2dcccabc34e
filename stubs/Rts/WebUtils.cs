// Stands in for the platform's web utilities (RTS.Web.Utils.WebUtils): XML escaping and folder paths.
using System;

namespace RTS.Web.Utils
{
	public static class WebUtils
	{
		/// <summary>The text with &lt; &gt; &amp; " ' escaped; null gives an empty string.</summary>
		public static string EscapeXml(string text)
		{
			return text == null ? string.Empty : System.Security.SecurityElement.Escape(text);
		}

		/// <summary>Binary values are written in Base64, anything else by its text.</summary>
		public static string EscapeXml(object value)
		{
			var bytes = value as byte[];
			return EscapeXml(bytes != null ? System.Convert.ToBase64String(bytes) : value == null ? null : value.ToString());
		}

		/// <summary>The folder path ending with a backslash.</summary>
		public static string EnsurePath(string path)
		{
			if (string.IsNullOrEmpty(path))
				return "\\";
			return path.EndsWith("\\") || path.EndsWith("/") ? path : path + "\\";
		}
	}
}
