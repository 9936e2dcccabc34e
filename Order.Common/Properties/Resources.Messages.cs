namespace Order.Common.Properties
{
	internal partial class Resources
	{
		/// <summary>The message of a company code that does not belong to the company ({0}: name, {1}: code).</summary>
		internal static string IncorrectCompanyCode
		{
			get { return "Неверный код организации \"{0}\": {1}"; }
		}
	}
}
