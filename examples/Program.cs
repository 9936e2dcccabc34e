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
			HashPassword();
			return 0;
		}

		/// <summary>
		/// A user's password is stored as a bcrypt hash and checked at sign-in.
		/// </summary>
		private static void HashPassword()
		{
			string stored = BCrypt.HashPassword("секрет-2024", 6);
			Console.WriteLine("Password hash: {0}", stored);
			Console.WriteLine("Sign-in with the right password: {0}, with a wrong one: {1}",
				BCrypt.Verify("секрет-2024", stored), BCrypt.Verify("секрет-2025", stored));
		}
	}
}
