using System;

namespace Order.Common
{
	/// <summary>What a session may do with a section of the site.</summary>
	public enum ThisWorkingObjectAction
	{
		Get,
		Set
	}

	/// <summary>
	/// The current session as the entities see it: its user, customer and certificate, the server
	/// time and the hour differences of the customer's time zone.
	/// </summary>
	public static class SessionContext
	{
		/// <summary>The server's current time.</summary>
		public static DateTime GetTimestamp()
		{
			return GlobalProcessor.ServerMoscowDateTimeDirect;
		}

		public static User ResolveUser()
		{
			return User.AsUser();
		}

		public static Customer ResolveCurrentCustomer()
		{
			return GlobalProcessor.CurrentCustomer;
		}

		/// <summary>The certificate the current user signs with.</summary>
		public static DigitCertificate ResolveDigitalSignature()
		{
			return User.AsUserDigitCertificate();
		}

		/// <summary>
		/// The hours to subtract from the server time to get the current customer's time (0
		/// without a customer).
		/// </summary>
		public static int GetTimeZoneHourDifference()
		{
			var customer = ResolveCurrentCustomer();
			if (customer == null)
			{
				return 0;
			}
			var server = TimeZoneInfo.Local.GetUtcOffset(GetTimestamp());
			return (int)(server - customer.CurrentCustomerTimeZone()).TotalHours;
		}

		/// <summary>The hours the current customer's clock is ahead of the server's.</summary>
		public static int GetWorkingHourDifference()
		{
			return -GetTimeZoneHourDifference();
		}

		/// <summary>Whether the current user holds the right to the section (its role).</summary>
		public static bool CheckAllowing(ThisWorkingObjectAction action, string section)
		{
			var user = ResolveUser();
			return user != null && user.IsInRole(section);
		}
	}
}
