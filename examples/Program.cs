using System;
using Order.Common.Utils;

namespace Example
{
	/// <summary>
	/// Uses the libraries as the platform's web site and services would.
	/// </summary>
	internal static class Program
	{
		private static int Main()
		{
			string last, first, middle;
			TextUtils.TryParseFullName("Иванов Иван Иванович", out last, out first, out middle);
			Console.WriteLine("Full name: last={0}, first={1}, middle={2}", last, first, middle);
			return 0;
		}
	}
}
