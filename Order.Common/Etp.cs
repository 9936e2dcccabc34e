/*
 * Models a trading platform with its account data, payment requisites and money-transfer
 * admissions to and from other platforms. Static properties expose named platform instances from
 * backing fields. AllBaseAttributes lists the paths to load, including child lists. The instance
 * methods read those child lists, so they depend on the lists having been loaded. ComparePassword
 * checks a plain password against a salted hash.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;
using ORM.Engine.Enums;
using System.Xml.Serialization;
using Rts;
using ICLCrypt;
using System.Security.Cryptography;
using System.Security;

namespace Order.Common {
	[Serializable]
    public partial class Etp : BaseObject
    {

        #region Static members

        /// <summary>
        /// Filled once during type initialization with whatever B2BCenter and Rts return at that
        /// moment, and exposed unchanged through AllowedEtpsForFinance.
        /// </summary>
        private static Etp[] _allowedEtpsForFinance = 
                                    new[]
                                    {
                                        B2BCenter,
                                        Rts,
                                    };

		/// <summary>
		/// The PaymentRequisites child paths repeat EtpPaymentRequisites.AllBaseAttributes. The
		/// admission lists load only their ID and the opposite platform, which is all
		/// IsTransferAdmittedFromEtp needs.
		/// </summary>
		public static PathsCollection AllBaseAttributes {
			get { 
				return	
						This.ID |
						This.Name |
						This.URL |
			            This.OrganizationName |
			            This.AccountSuffix |
			            This.EnableFinancialServices |
			            This.AboutURL |
			            This.Login |
			            This.Password |
                        This.PaymentRequisites.AsChild(
                                        This.ID |
                                        This.Etp |
                                        This.Hidden |
                                        This.INN |
                                        This.KPP |
                                        This.BIK |
                                        This.SettlementAccount |
                                        This.CorrespondentAccount |
                                        This.SettlementBankName |
                                        This.ExternalIdPrefix |
                                        This.AccountOwnerName
                        ) |
			            This.TransferAdmissionsFromSourceEtps.AsChild(
			                            This.ID |
			                            This.SourceEtp
						) |
			            This.TransferAdmissionsToDestinationEtps.AsChild(
			                            This.ID |
			                            This.DestinationEtp
						)
					  ;
			}
		}

	    /// <summary>
	    /// Compares password with salt.
	    /// </summary>
	    /// <param name="password">Not hashed password to compare.</param>
	    /// <param name="hash">Hashed password with salt.</param>
	    public static bool ComparePassword(string password, string hash)
	    {
	        // A mismatch returns false normally; only an exception thrown during validation is
	        // rewrapped, with the mismatch message and the original exception kept as the inner
	        // one.
	        try
	        {
                return ((ICLPasswordHash) new PasswordHash()).ValidatePassword(password, hash);
	        }
	        catch (Exception ex)
	        {
	            throw new Exception("Пароли несовпадают", ex);
	        }
	    }

	    public bool IsTransferAdmittedFromEtp(Etp sourceEtp)
	    {
	        // Matches on ID rather than on reference. Admissions with a null SourceEtp are
	        // skipped, and a null sourceEtp or an empty list gives false. For example, with
	        // admissions from platforms 3 and 5, passing platform 5 gives true.
	        return TransferAdmissionsFromSourceEtps
	            .Cast<EtpMoneyTransferAdmission>()
	            .Any(admission => sourceEtp != null && admission.SourceEtp != null && admission.SourceEtp.ID == sourceEtp.ID);
	    }

	    public bool CanCreateBlank()
	    {
	        // Both conditions are needed: with financial services enabled but no incoming
	        // admissions, the result is false.
	        return EnableFinancialServices && TransferAdmissionsFromSourceEtps.Count > 0;
	    }

	    public EtpPaymentRequisites GetEtpPaymentRequisitesForCreatingBlank()
	    {
	        // Takes the first non-hidden entry in list order and returns null when every entry is
	        // hidden or the list is empty, so callers must check for null.
	        return (EtpPaymentRequisites) PaymentRequisites.Cast<EtpPaymentRequisites>().FirstOrDefault(p => !p.Hidden);
	    }

		public static IEnumerable AllowedEtpsForFinance { get { return _allowedEtpsForFinance; }}
        public static Etp Rts { get { return _Rts; } }
        public static Etp B2BCenter { get { return _B2BCenter; } }
        public static Etp Fogsoft { get { return _Fogsoft; } }
        public static Etp OtcAgro { get { return _OtcAgro; } }
        public static Etp OtcFinance { get { return _OtcFinance; } }
        public static Etp OtcTender { get { return _OtcTender; } }
        public static Etp OtcRtsTender223 { get { return _OtcRtsTender223; } }
        public static Etp Energopol { get { return _Energopol; } }
        public static Etp BankrotstvoRtsTender { get { return _BankrotstvoRtsTender; } }
        public static Etp PrivatisationRtsTender { get { return _PrivatisationRtsTender; } }
        public static Etp RtsTender223 { get { return _RtsTender223; } }

        #endregion

        #region Members

        public int ID { get; set; }

		public string Name { get; set; }

		public string URL { get; set; }
		
		public string OrganizationName { get; set; }
		
		public string AccountSuffix { get; set; }
		
		public bool EnableFinancialServices { get; set; }
		
        public string AboutURL { get; set; }

	    public string Login { get; set; }
	    public string Password { get; set; }
	    public ChildList PaymentRequisites { get; }
	    /// <summary>
	    /// The list for incoming admissions is built with the "DestinationEtp" argument, and the
	    /// list for the opposite direction uses "SourceEtp".
	    /// </summary>
	    public ChildList TransferAdmissionsFromSourceEtps { get; } = new ChildList(typeof(EtpMoneyTransferAdmission), "DestinationEtp", null);
	    public ChildList TransferAdmissionsToDestinationEtps { get; } = new ChildList(typeof(EtpMoneyTransferAdmission), "SourceEtp", null);

        #endregion
    }
}
