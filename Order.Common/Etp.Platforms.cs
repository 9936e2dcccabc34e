using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// The well-known platforms behind Etp.Rts, Etp.B2BCenter and the rest: the stored Etp whose Code is the
	/// member's name, or null while none is stored. Code and the flags are the platform attributes that account
	/// paths load (EtpPaths).
	/// </summary>
	public partial class Etp
	{
		public string Code { get; set; }

		public bool IsConfirmed { get; set; }

		public bool IsEnabled { get; set; }

		public bool IsESIAValidated { get; set; }

		private static Etp ByCode(string code)
		{
			return LoadObject<Etp>("Code", code);
		}

		private static Etp _Rts { get { return ByCode("Rts"); } }
		private static Etp _B2BCenter { get { return ByCode("B2BCenter"); } }
		private static Etp _Fogsoft { get { return ByCode("Fogsoft"); } }
		private static Etp _OtcAgro { get { return ByCode("OtcAgro"); } }
		private static Etp _OtcFinance { get { return ByCode("OtcFinance"); } }
		private static Etp _OtcTender { get { return ByCode("OtcTender"); } }
		private static Etp _OtcRtsTender223 { get { return ByCode("OtcRtsTender223"); } }
		private static Etp _Energopol { get { return ByCode("Energopol"); } }
		private static Etp _BankrotstvoRtsTender { get { return ByCode("BankrotstvoRtsTender"); } }
		private static Etp _PrivatisationRtsTender { get { return ByCode("PrivatisationRtsTender"); } }
		private static Etp _RtsTender223 { get { return ByCode("RtsTender223"); } }
	}
}
