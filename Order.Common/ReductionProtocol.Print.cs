using System;
using System.Globalization;

namespace Order.Common
{
	public partial class ReductionProtocol
	{
		/// <summary>A date as the protocol prints it: dd.MM.yyyy, followed by HH:mm when showTime.</summary>
		private string GetDateForProtocolPrint(DateTime dateTime, bool showTime)
		{
			return dateTime.ToString(showTime ? "dd.MM.yyyy HH:mm" : "dd.MM.yyyy", CultureInfo.InvariantCulture);
		}
	}
}
