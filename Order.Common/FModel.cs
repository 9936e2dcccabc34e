/*
 * Describes, for five wrapper entities, the stored columns that hold each one's values and the
 * property each column is read through, and routes the wrappers' value access through these
 * descriptions. FModel keeps one table model per entity in a static field. Each model is an
 * FModelTable of its entity, and its FModelAttribute fields pair a column name with a property
 * name. Each entity's partial class gets a private Attr pair that hands the entity and one
 * attribute to FModelValues: the one-argument overload reads and the two-argument overload writes.
 */
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// The table models of the wrappers that keep their values through Attr: per table, its columns with the
	/// property each is read through.
	/// </summary>
	public static class FModel
	{
		/// <summary>
		/// Each table model is built once, when FModel is first used, and every caller shares it; a
		/// column is named as, for example, FModel.OKDP.kod.
		/// </summary>
		public static readonly nsiEvalCriterionTable nsiEvalCriterion = new nsiEvalCriterionTable();
		public static readonly nsiOKEITable nsiOKEI = new nsiOKEITable();
		public static readonly nsiRejectReasonTable nsiRejectReason = new nsiRejectReasonTable();
		public static readonly OKDPTable OKDP = new OKDPTable();
		public static readonly PaymentRequisitesTable PaymentRequisites = new PaymentRequisitesTable();

		/// <summary>
		/// The entity type is written with global:: because inside FModel the plain name
		/// nsiEvalCriterion finds the static field declared above, not the class.
		/// </summary>
		public sealed class nsiEvalCriterionTable : FModelTable<global::Order.Common.nsiEvalCriterion>
		{
			/// <summary>
			/// The first string is the column name and the second is the property it is read
			/// through; here the oid column maps to ID.
			/// </summary>
			public readonly FModelAttribute oid = new FModelAttribute("oid", "ID");
			public readonly FModelAttribute nsiEvalCriterion_Name = new FModelAttribute("nsiEvalCriterion_Name", "Name");
			public readonly FModelAttribute nsiEvalCriterion_Order = new FModelAttribute("nsiEvalCriterion_Order", "Order");
			public readonly FModelAttribute nsiEvalCriterion_Actual = new FModelAttribute("nsiEvalCriterion_Actual", "Actual");
		}

		public sealed class nsiOKEITable : FModelTable<global::Order.Common.nsiOKEI>
		{
			/// <summary>
			/// This table declares no oid attribute, so its attribute list starts at Code.
			/// </summary>
			public readonly FModelAttribute nsiOKEI_Code = new FModelAttribute("nsiOKEI_Code", "Code");
			public readonly FModelAttribute nsiOKEI_FullName = new FModelAttribute("nsiOKEI_FullName", "FullName");
			public readonly FModelAttribute nsiOKEI_LocalName = new FModelAttribute("nsiOKEI_LocalName", "LocalName");
			public readonly FModelAttribute nsiOKEI_InternationalName = new FModelAttribute("nsiOKEI_InternationalName", "InternationalName");
			public readonly FModelAttribute nsiOKEI_LocalSymbol = new FModelAttribute("nsiOKEI_LocalSymbol", "LocalSymbol");
			public readonly FModelAttribute nsiOKEI_InternationalSymbol = new FModelAttribute("nsiOKEI_InternationalSymbol", "InternationalSymbol");
			public readonly FModelAttribute nsiOKEI_Actual = new FModelAttribute("nsiOKEI_Actual", "Actual");
			public readonly FModelAttribute nsiOKEI_Section = new FModelAttribute("nsiOKEI_Section", "Section");
		}

		public sealed class nsiRejectReasonTable : FModelTable<global::Order.Common.nsiRejectReason>
		{
			public readonly FModelAttribute oid = new FModelAttribute("oid", "ID");
			public readonly FModelAttribute Name = new FModelAttribute("Name", "Name");
			public readonly FModelAttribute Actual = new FModelAttribute("Actual", "Actual");
			public readonly FModelAttribute Code = new FModelAttribute("Code", "Code");
			public readonly FModelAttribute FederalLaw = new FModelAttribute("FederalLaw", "FederalLaw");
		}

		public sealed class OKDPTable : FModelTable<global::Order.Common.OKDP>
		{
			/// <summary>
			/// The key column kod is read through Kod; the two names differ only in case.
			/// </summary>
			public readonly FModelAttribute kod = new FModelAttribute("kod", "Kod");
			public readonly FModelAttribute okdp_Name = new FModelAttribute("okdp_Name", "Name");
			public readonly FModelAttribute okdp_kod_l = new FModelAttribute("okdp_kod_l", "kod_l");
			public readonly FModelAttribute okdp_kod_r = new FModelAttribute("okdp_kod_r", "kod_r");
			public readonly FModelAttribute okdp_Visible = new FModelAttribute("okdp_Visible", "Visible");
			public readonly FModelAttribute Industry = new FModelAttribute("Industry", "Industry");
			public readonly FModelAttribute Parent = new FModelAttribute("Parent", "Parent");
		}

		public sealed class PaymentRequisitesTable : FModelTable<global::Order.Common.PaymentRequisites>
		{
			public readonly FModelAttribute oid = new FModelAttribute("oid", "ID");
			public readonly FModelAttribute BIK = new FModelAttribute("BIK", "BIK");
			public readonly FModelAttribute PersonalAccount = new FModelAttribute("PersonalAccount", "PersonalAccount");
			public readonly FModelAttribute SettlementAccount = new FModelAttribute("SettlementAccount", "SettlementAccount");
			public readonly FModelAttribute CorrespondentAccount = new FModelAttribute("CorrespondentAccount", "CorrespondentAccount");
			public readonly FModelAttribute SettlementBankName = new FModelAttribute("SettlementBankName", "SettlementBankName");
			public readonly FModelAttribute SettlementBankAddress = new FModelAttribute("SettlementBankAddress", "SettlementBankAddress");
			public readonly FModelAttribute Account = new FModelAttribute("Account", "Account");
			public readonly FModelAttribute ActivationTime = new FModelAttribute("ActivationTime", "ActivationTime");
			public readonly FModelAttribute EndTime = new FModelAttribute("EndTime", "EndTime");
			public readonly FModelAttribute Participant = new FModelAttribute("Participant", "Participant");
			/// <summary>
			/// Column and property names need not match: Name is read through RequisiteName, and
			/// ETP below is read through Etp.
			/// </summary>
			public readonly FModelAttribute Name = new FModelAttribute("Name", "RequisiteName");
			public readonly FModelAttribute RequisiteHistoryID = new FModelAttribute("RequisiteHistoryID", "RequisiteHistoryID");
			public readonly FModelAttribute ETP = new FModelAttribute("ETP", "Etp");
			public readonly FModelAttribute Borrower = new FModelAttribute("Borrower", "Borrower");
			public readonly FModelAttribute Country = new FModelAttribute("Country", "Country");
			public readonly FModelAttribute ForeignBankIdentifier = new FModelAttribute("ForeignBankIdentifier", "ForeignBankIdentifier");
			public readonly FModelAttribute ForeignBankName = new FModelAttribute("ForeignBankName", "ForeignBankName");
			public readonly FModelAttribute ForeignBankAddress = new FModelAttribute("ForeignBankAddress", "ForeignBankAddress");
			public readonly FModelAttribute ForeignSettlementAccount = new FModelAttribute("ForeignSettlementAccount", "ForeignSettlementAccount");
			/// <summary>
			/// A new column of this table is added as another field like these, giving the column
			/// name first and then the property name.
			/// </summary>
			public readonly FModelAttribute RequisiteOwner = new FModelAttribute("RequisiteOwner", "RequisiteOwner");
		}
	}

	public partial class nsiEvalCriterion
	{
		/// <summary>
		/// Reads the value by passing this object and the attribute to FModelValues.Read; the
		/// result comes back untyped, as object.
		/// </summary>
		private object Attr(FModelAttribute attribute) { return FModelValues.Read(this, attribute); }
		/// <summary>
		/// Writes the value through FModelValues.Write and returns whatever that call returns; both
		/// overloads are private, so only this class's own members can use them.
		/// </summary>
		private object Attr(FModelAttribute attribute, object value) { return FModelValues.Write(this, attribute, value); }
	}

	public partial class nsiOKEI
	{
		/// <summary>
		/// This is the same read and write pair as nsiEvalCriterion's, bound to nsiOKEI.
		/// </summary>
		private object Attr(FModelAttribute attribute) { return FModelValues.Read(this, attribute); }
		private object Attr(FModelAttribute attribute, object value) { return FModelValues.Write(this, attribute, value); }
	}

	public partial class nsiRejectReason
	{
		/// <summary>
		/// This is the same pair again, bound to nsiRejectReason.
		/// </summary>
		private object Attr(FModelAttribute attribute) { return FModelValues.Read(this, attribute); }
		private object Attr(FModelAttribute attribute, object value) { return FModelValues.Write(this, attribute, value); }
	}

	public partial class OKDP
	{
		/// <summary>
		/// This is the same pair, bound to OKDP.
		/// </summary>
		private object Attr(FModelAttribute attribute) { return FModelValues.Read(this, attribute); }
		private object Attr(FModelAttribute attribute, object value) { return FModelValues.Write(this, attribute, value); }
	}

	public partial class PaymentRequisites
	{
		/// <summary>
		/// This is the same pair, bound to PaymentRequisites, whose table model has the most
		/// attributes of the five.
		/// </summary>
		private object Attr(FModelAttribute attribute) { return FModelValues.Read(this, attribute); }
		private object Attr(FModelAttribute attribute, object value) { return FModelValues.Write(this, attribute, value); }
	}
}
