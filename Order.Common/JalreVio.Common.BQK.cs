/*
 * Gathers certificate object identifiers as dotted-decimal string constants: extended key usage
 * purposes, a tree of role identifiers under a few national arcs, subject attribute and extension
 * identifiers, and signature and hash algorithm identifiers. The class holds no state and no
 * methods, so other code can refer to these values by name instead of repeating the literals. They
 * are const, so each value is copied into every assembly that uses it at build time. A changed
 * value reaches those assemblies only after they are rebuilt.
 */
using ORM.Common;
using Order.BLInterfaces;
using ORM.Auth;
using Order.Common.Extensions;
using SecurityService.Client;
using System.Web;
using System.Xml.Serialization;
using Services.Common;
using System.Dynamic;
using ORM.Engine;
using System.Security;
using ORM.Engine.ObjectTracking;
using System.Data.SqlClient;
using SecurityService.Contract;
using TestML = Rts.Informer.Common.TestML;
using System.Runtime.CompilerServices;

namespace Order.Common
{
	/// <summary>
	/// Related identifiers share prefixes: a child role is its parent's value plus one more number,
	/// so the dotted path, not the order of members, shows the hierarchy.
	/// </summary>
	public static class CertificateOid
	{
		/// <summary>
		/// The first six values are the standard extended key usage purposes under 1.3.6.1.5.5.7.3,
		/// told apart only by their last number (.1 to .4, then .8 and .9).
		/// </summary>
		public const string id_kp_serverAuth = "1.3.6.1.5.5.7.3.1";
		public const string id_kp_clientAuth = "1.3.6.1.5.5.7.3.2";
		public const string id_kp_codeSigning = "1.3.6.1.5.5.7.3.3";
		public const string id_kp_emailProtection = "1.3.6.1.5.5.7.3.4";
		public const string id_kp_timeStamping = "1.3.6.1.5.5.7.3.8";
		public const string id_kp_OCSPSigning = "1.3.6.1.5.5.7.3.9";
		public const string id_eku_documentSigning = "1.2.643.2.1.6.8.5";
		/// <summary>
		/// ftas2 to ftas11 end in .2 to .11 under one arc, and id_eku_GF01 below is the .1 of that
		/// same series, not a child of id_eku_GF.
		/// </summary>
		public const string id_eku_ftas2 = "1.2.643.3.61.1.1.6.502710.3.4.1.2";
		public const string id_eku_ftas3 = "1.2.643.3.61.1.1.6.502710.3.4.1.3";
		public const string id_eku_ftas4 = "1.2.643.3.61.1.1.6.502710.3.4.1.4";
		public const string id_eku_ftas5 = "1.2.643.3.61.1.1.6.502710.3.4.1.5";
		public const string id_eku_ftas6 = "1.2.643.3.61.1.1.6.502710.3.4.1.6";
		public const string id_eku_ftas7 = "1.2.643.3.61.1.1.6.502710.3.4.1.7";
		public const string id_eku_ftas8 = "1.2.643.3.61.1.1.6.502710.3.4.1.8";
		public const string id_eku_ftas9 = "1.2.643.3.61.1.1.6.502710.3.4.1.9";
		public const string id_eku_ftas10 = "1.2.643.3.61.1.1.6.502710.3.4.1.10";
		public const string id_eku_ftas11 = "1.2.643.3.61.1.1.6.502710.3.4.1.11";
		/// <summary>
		/// Root whose children are technological (.1), certrequest (.2), GF (.3) and GF06 (.4); kpp
		/// (.7) and regnum (.5) below are siblings of this root under ...502710.1.
		/// </summary>
		public const string id_eku = "1.2.643.3.61.502710.1.6";
		public const string id_eku_technological = "1.2.643.3.61.502710.1.6.1";
		public const string id_eku_certrequest = "1.2.643.3.61.502710.1.6.2";
		public const string id_eku_GF = "1.2.643.3.61.502710.1.6.3";
		public const string id_eku_GF01 = "1.2.643.3.61.1.1.6.502710.3.4.1.1";
		/// <summary>
		/// The numerals in these names do not follow the suffixes: GF04 ends in .3.1, GF03 in .3.2,
		/// GF02 in .3.3 and GF05 in .3.4, so match by value, not by name.
		/// </summary>
		public const string id_eku_GF04 = "1.2.643.3.61.502710.1.6.3.1";
		public const string id_eku_GF03 = "1.2.643.3.61.502710.1.6.3.2";
		public const string id_eku_GF02 = "1.2.643.3.61.502710.1.6.3.3";
		public const string id_eku_GF05 = "1.2.643.3.61.502710.1.6.3.4";
		/// <summary>
		/// Each GF05 role group has admin as .1 and authorized as .2, but later children differ per
		/// group; for example, sign is .1.3 under customer and .2.4 under authorized.
		/// </summary>
		public const string id_eku_GF05_customer = "1.2.643.3.61.502710.1.6.3.4.1";
		public const string id_eku_GF05_customer_admin = "1.2.643.3.61.502710.1.6.3.4.1.1";
		public const string id_eku_GF05_customer_authorized = "1.2.643.3.61.502710.1.6.3.4.1.2";
		public const string id_eku_GF05_customer_sign = "1.2.643.3.61.502710.1.6.3.4.1.3";
		public const string id_eku_GF05_customer_template = "1.2.643.3.61.502710.1.6.3.4.1.4";
		public const string id_eku_GF05_authorized = "1.2.643.3.61.502710.1.6.3.4.2";
		public const string id_eku_GF05_authorized_admin = "1.2.643.3.61.502710.1.6.3.4.2.1";
		public const string id_eku_GF05_authorized_authorized = "1.2.643.3.61.502710.1.6.3.4.2.2";
		public const string id_eku_GF05_authorized_template = "1.2.643.3.61.502710.1.6.3.4.2.3";
		public const string id_eku_GF05_authorized_sign = "1.2.643.3.61.502710.1.6.3.4.2.4";
		public const string id_eku_GF05_authorized_authorized_submit = "1.2.643.3.61.502710.1.6.3.4.2.5";
		/// <summary>
		/// A plain string prefix test with GF05_customer (...3.4.1) also matches ...3.4.14 and
		/// ...3.4.16, so a subtree check needs the parent value followed by a dot.
		/// </summary>
		public const string id_eku_GF05_authorizedInstitution = "1.2.643.3.61.502710.1.6.3.4.16";
		public const string id_eku_GF05_authorizedInstitution_admin = "1.2.643.3.61.502710.1.6.3.4.16.1";
		public const string id_eku_GF05_authorizedInstitution_authorized = "1.2.643.3.61.502710.1.6.3.4.16.2";
		public const string id_eku_GF05_authorizedInstitution_sign = "1.2.643.3.61.502710.1.6.3.4.16.3";
		public const string id_eku_GF05_authorizedInstitution_template = "1.2.643.3.61.502710.1.6.3.4.16.4";
		public const string id_eku_GF05_authorizedInstitution_orderMatching = "1.2.643.3.61.502710.1.6.3.4.16.5";
		public const string id_eku_GF05_authorizedInstitution_purchaseMatching = "1.2.643.3.61.502710.1.6.3.4.16.6";
		/// <summary>
		/// Despite the GF09 name, these values sit under the GF05 arc at ...3.4.14, so any subtree
		/// check on id_eku_GF05 includes them.
		/// </summary>
		public const string id_eku_GF09_carryingOutCustomerAuthority = "1.2.643.3.61.502710.1.6.3.4.14";
		public const string id_eku_GF09_carryingOutCustomerAuthority_admin = "1.2.643.3.61.502710.1.6.3.4.14.1";
		public const string id_eku_GF09_carryingOutCustomerAuthority_authorized = "1.2.643.3.61.502710.1.6.3.4.14.2";
		public const string id_eku_GF09_carryingOutCustomerAuthority_sign = "1.2.643.3.61.502710.1.6.3.4.14.3";
		public const string id_eku_GF09_carryingOutCustomerAuthority_template = "1.2.643.3.61.502710.1.6.3.4.14.4";
		public const string id_eku_GF09_carryingOutCustomerAuthority_sign_copy = "1.2.643.3.61.502710.1.6.3.4.14.5";
		public const string id_eku_GF05_specializedOrg = "1.2.643.3.61.502710.1.6.3.4.3";
		public const string id_eku_GF05_specializedOrg_admin = "1.2.643.3.61.502710.1.6.3.4.3.1";
		public const string id_eku_GF05_specializedOrg_authorized = "1.2.643.3.61.502710.1.6.3.4.3.2";
		public const string id_eku_GF05_supervising = "1.2.643.3.61.502710.1.6.3.4.4";
		public const string id_eku_GF05_supervising_admin = "1.2.643.3.61.502710.1.6.3.4.4.1";
		public const string id_eku_GF05_supervising_authorized = "1.2.643.3.61.502710.1.6.3.4.4.2";
		public const string id_eku_GF05_financial = "1.2.643.3.61.502710.1.6.3.4.5";
		public const string id_eku_GF05_financial_admin = "1.2.643.3.61.502710.1.6.3.4.5.1";
		public const string id_eku_GF05_financial_authorized = "1.2.643.3.61.502710.1.6.3.4.5.2";
		public const string id_eku_GF05_siteOperator = "1.2.643.3.61.502710.1.6.3.4.6";
		public const string id_eku_GF05_siteOperator_admin = "1.2.643.3.61.502710.1.6.3.4.6.1";
		public const string id_eku_GF05_siteOperator_authorized = "1.2.643.3.61.502710.1.6.3.4.6.2";
		public const string id_eku_GF05_tradingOperator = "1.2.643.3.61.502710.1.6.3.4.7";
		public const string id_eku_GF05_tradingOperator_admin = "1.2.643.3.61.502710.1.6.3.4.7.1";
		public const string id_eku_GF05_tradingOperator_authorized = "1.2.643.3.61.502710.1.6.3.4.7.2";
		public const string id_eku_GF06 = "1.2.643.3.61.502710.1.6.4";
		/// <summary>
		/// GF07 and GF08 use the separate arc 1.2.643.3.61.506160, outside id_eku.
		/// </summary>
		public const string id_eku_GF07 = "1.2.643.3.61.506160.1.4.1.1";
		public const string id_eku_GF08 = "1.2.643.3.61.506160.1.4.1.2";
		public const string id_eku_participant_UR = "1.2.643.6.3.1.2.1";
		public const string id_eku_participant_FIZ = "1.2.643.6.3.1.2.2";
		public const string id_eku_participant_IP = "1.2.643.6.3.1.2.3";
		/// <summary>
		/// id_eku_participant (...6.3.1.3.1) is not the parent of the UR, FIZ and IP values above
		/// (...6.3.1.2.x); admin, authorized and sign below are the .1 to .3 children of
		/// id_eku_participant_base_rights.
		/// </summary>
		public const string id_eku_participant = "1.2.643.6.3.1.3.1";
		public const string id_eku_participant_base_rights = "1.2.643.6.3.1.4";
		public const string id_eku_participant_admin = "1.2.643.6.3.1.4.1";
		public const string id_eku_participant_authorized = "1.2.643.6.3.1.4.2";
		public const string id_eku_participant_sign = "1.2.643.6.3.1.4.3";
		/// <summary>
		/// From here on the values name subject attributes and extensions rather than usage
		/// purposes, despite the id_eku prefix; unstructured_name is the PKCS #9 unstructuredName
		/// attribute.
		/// </summary>
		public const string id_eku_unstructured_name = "1.2.840.113549.1.9.2";
		public const string id_eku_ext_subject_inn = "1.2.643.3.131.1.1";
		public const string id_eku_ext_subject_kpp = "1.2.643.3.61.502710.1.7";
		public const string id_eku_subject_ogrn = "1.2.643.100.1";
		public const string id_eku_ext_subject_regnum = "1.2.643.3.61.502710.1.5";
		/// <summary>
		/// This is the subjectKeyIdentifier extension identifier, and id_eku_ext_subject_alt_name
		/// is the subjectAltName extension identifier.
		/// </summary>
		public const string id_eku_ext_subject_keyid = "2.5.29.14";
		public const string id_eku_ext_subject_alt_name = "2.5.29.17";
		/// <summary>
		/// Algorithm identifiers are kept apart from the usage and attribute values; the two
		/// belarus values are consecutive under one arc (.42 sign, .43 hash).
		/// </summary>
		public const string id_alg_sign_belarus = "1.3.6.1.4.1.12656.1.42";
		public const string id_alg_hash_belarus = "1.3.6.1.4.1.12656.1.43";
		public const string id_alg_sign_gost = "1.2.643.2.2.3";
	}
}
