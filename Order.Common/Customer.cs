/*
 * Stores a customer organization, and the same object also acts as the IPrincipal and IIdentity
 * that role checks run against. Boolean custom parameters reach their backing fields through a
 * lazily built parameter-to-field map and CustomParameterHelper. Role checks combine the
 * customer's stored roles (its main role plus its organization roles) with the OIDs on the current
 * user's certificate. That customer and certificate come from a thread-scoped CheckRolesMode when
 * one is open, and from GlobalProcessor otherwise. Registration and activation steps change state
 * first and then record a CustomerAction stamped with that state. Date conversions start from a
 * fixed +3 hour base and add the zone's hour difference, using the zone chosen by date.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using ORM.Engine;
using Order.Common.Commands.CustomParameterCommands;
using Order.Common.CustomParameters;
using Order.Common.Utils;

namespace Order.Common
{
	[Serializable]
	public partial class Customer : BaseObject, IPrincipal, IIdentity
	{
		#region CustomParameterValues

		/// <summary>
		/// Reads the parameter from this object's mapped field, not from the store, so it also
		/// reflects values set through SetParameterToObject that are not yet saved.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetParameterValue(CustomParameterName paramName)
		{
			return GetParameterFromObject(paramName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CustomParameter[] GetParameters()
		{
			// One CustomParameter per member of CustomParameterName. Each one carries this
			// customer's ID and the value currently held in the object.
			var parameters = new List<CustomParameter>();
			// Enum.GetValues gives the members sorted by underlying value. Each member is looked
			// up through GetFieldName, so a member missing from the map is read from the field
			// named after it.
			foreach (CustomParameterName paramName in Enum.GetValues(typeof(CustomParameterName)))
				parameters.Add(CustomParameter.CreateForCustomer(ID, paramName, GetParameterValue(paramName)));
			return parameters.ToArray();
		}

		/// <summary>
		/// The parameter is written and then the whole customer is saved, so any other changes
		/// pending on this object are stored as well.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetParameter(CustomParameterName paramName, bool val)
		{
			SaveParameterToDb(paramName, val);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveParameterToDb(CustomParameterName paramName, bool val)
		{
			// The field is written before Save so that the save carries the new value. With the
			// steps reversed, the store would keep the old value.
			SetParameterToObject(paramName, val);
			Save();
		}

		/// <summary>
		/// Resolves the field name once, writes the value through CustomParameterHelper and returns
		/// the name. SaveParameterToDb ignores the returned name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string SetParameterToObject(CustomParameterName paramName, bool val)
		{
			string fieldName = GetFieldName(paramName);
			CustomParameterHelper.WriteField(this, fieldName, val);
			return fieldName;

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool GetParameterFromObject(CustomParameterName paramName)
		{
			// Resolves the field the same way SetParameterToObject does, so reads and writes of
			// one parameter always reach the same field.
			return CustomParameterHelper.ReadField(this, GetFieldName(paramName));

		}

		/// <summary>
		/// Maps a custom parameter to the name of its field. It works with GetParameterToFieldMap;
		/// a parameter the map does not name is kept in the field of its own name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFieldName(CustomParameterName paramName)
        {
	        // A linear search where the first matching entry wins. Example: ShowAll gives
	        // "IsDisplayAllAuctions", and RunProceduresOnFks gives "RunProceduresOnFks". A member
	        // with no entry drops to the fallback below and yields its own name.
	        foreach (ParameterToField parameterToField in GetParameterToFieldMap())
		        if (parameterToField.Parameter == paramName)
			        return parameterToField.Field;
	        return paramName.ToString();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ParameterToField[] GetParameterToFieldMap()
		{
			// The map is built on first use and then shared by every customer. If two threads
			// build it at once, both arrays have the same contents, so whichever assignment stays
			// gives the same lookups.
			if (parameterToFieldMap == null)
				InitParameterToFieldMap();
			return parameterToFieldMap;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void InitParameterToFieldMap()
		{
			// Thirteen entries, most of them for parameters whose field name differs from the enum
			// name. The last three repeat the member's own name, which is the same result the
			// fallback in GetFieldName would give. The field names match properties of this class,
			// such as ShowParticipantRequestsToCustomers and
			// ShowSecondParticipantContractAttentionLevel.
			parameterToFieldMap = new[]
			{
				new ParameterToField(CustomParameterName.ShowApplicationsToCustomer, "ShowParticipantRequestsToCustomers"),
				new ParameterToField(CustomParameterName.ShowApplicationsAmountToCustomer, "ShowParticipantRequestCountsToCustomers"),
				new ParameterToField(CustomParameterName.DuplicateNoticeToContactPersons, "DuplicateNotificationsToContactPersons"),
				new ParameterToField(CustomParameterName.NeedSelectCountryByPreferences, "ProductionCountryInfoRequired"),
				new ParameterToField(CustomParameterName.SendMessageToCustomerAboutDocRequest, "SendRequestForClarificationNotificationToCustomers"),
				new ParameterToField(CustomParameterName.NotifyOrginizerAboutDisagreementsProtocol, "SendContractDisagreementNotification"),
				new ParameterToField(CustomParameterName.EnableDelayProtocolPublication, "ProtocolDelayedPublicationEnable"),
				new ParameterToField(CustomParameterName.ShowContractPrice, "ShowContractPriceInGroupReductions"),
				new ParameterToField(CustomParameterName.ShowAll, "IsDisplayAllAuctions"),
				new ParameterToField(CustomParameterName.ShowContractActionsForSecondParticipant, "ShowSecondParticipantContractAttentionLevel"),
				new ParameterToField(CustomParameterName.RunProceduresOnFks, "RunProceduresOnFks"),
				new ParameterToField(CustomParameterName.SetTradeBeginTimeInReductionCustomerTimeZone, "SetTradeBeginTimeInReductionCustomerTimeZone"),
				new ParameterToField(CustomParameterName.ShowRequiredActionByCustomerContracts, "ShowRequiredActionByCustomerContracts"),
			};
		}

		#endregion CustomParameterValues




		#region BuildExportXmlElement

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string BuildExportXmlElement()
		{
			// Validation runs first, so no element is ever built with an empty CustomerId.
			ValidateCustomerForExportXmlElement();
			// The Guid is placed into the attribute as it is, without escaping. For example, Guid
			// "abc" gives <Customer CustomerId="abc" xsi:type="e:GUID" />. The xsi and e prefixes
			// must be declared by the XML that this element is inserted into.
			return string.Format("<Customer CustomerId=\"{0}\" xsi:type=\"e:GUID\" />", Guid);
			}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateCustomerForExportXmlElement()
		{
			// A null or empty Guid stops the export with InvalidOperationException. The message
			// names the customer and its ID.
			if (string.IsNullOrEmpty(Guid))
				throw new InvalidOperationException(string.Format("У заказчика \"{0}\" (ID {1}) нет GUID для выгрузки", Name, ID));
		}

		#endregion BuildExportXmlElement




		#region AS METHODS

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Customer AsCustomer()
		{
			// An open CheckRolesMode on this thread takes precedence over the session, even when
			// the scope holds a null customer. Only with no scope is
			// GlobalProcessor.CurrentCustomer used.
			return CheckRolesMode.Current != null ? CheckRolesMode.Current.Customer : GlobalProcessor.CurrentCustomer;
		}

		/// <summary>
		/// The session's customer read again from the store (and kept in the session).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Customer CustomerReload()
		{
			// Returns null when there is no current customer, without touching the store.
			Customer customer = AsCustomer();
			if (customer == null)
				return null;
			// Loads a fresh copy by ID, so changes made by others since the session customer was
			// loaded become visible.
			Customer stored = LoadObject<Customer>(customer.ID);
			// The session object is replaced only when the load finds the customer. Otherwise the
			// session keeps its old object and the method returns null.
			if (stored != null)
				GlobalProcessor.CurrentCustomer = stored;
			return stored;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsCustomer()
		{
			// Goes through AsCustomer, so inside a CheckRolesMode scope this reports the scope's
			// customer rather than the session's.
			return AsCustomer() != null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsCustomerEqual(BaseObject obj)
		{
			Customer customer = AsCustomer();
			// Null-safe: with no current customer the answer is false, whatever obj is.
			return customer != null && customer.Equal(obj);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equal(BaseObject obj)
		{
			Customer other = obj as Customer;
			// Equal does not override object.Equals; it is a separate method. It matches the same
			// instance, or another Customer with the same non-zero ID. Two unsaved customers (both
			// ID 0) are equal only when they are the same object. A non-Customer obj gives false.
			return other != null && (ReferenceEquals(this, other) || (ID != 0 && ID == other.ID));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsCustomerEqualAndType(BaseObject obj, int customerType)
		{
			// AsCustomer is called again after IsCustomerEqual has succeeded, so it is known to be
			// non-null here. A missing CustomerType gives false. Example: with customerType 2, the
			// result is true only when the current customer matches obj and its CustomerType.ID is
			// 2.
			return IsCustomerEqual(obj) && AsCustomer().CustomerType != null && AsCustomer().CustomerType.ID == customerType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsCustomerEqual(int customer_id)
		{
			Customer customer = AsCustomer();
			// Compares IDs directly, so customer_id 0 matches a current customer that has not been
			// saved yet.
			return customer != null && customer.ID == customer_id;
		}

		/// <summary>
		/// The certificate the session's customer user signs with (the one paired with the customer
		/// inside a CheckRolesMode scope).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CustomerDigitCertificate AsCustomerDigitCertificate()
		{
			// Inside a scope, the scope's certificate is used even if it is null, so role checks
			// in that scope never fall back to the session certificate.
			if (CheckRolesMode.Current != null)
				return CheckRolesMode.Current.CustomerDigitCertificate;
			// The as-cast turns a session certificate of any other type into null. Every OID-based
			// role check then fails.
			return GlobalProcessor.CurrentUserDigitCertificate as CustomerDigitCertificate;
		}

		/// <summary>
		/// Role membership test keyed by a certificate OID string: the OID is one of the key usages
		/// of the customer user's certificate.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsInOidRole(string oid)
		{
			// HasOid is an exact OID match. The CertificateInfo property builds a new object on
			// each read, so this line creates it twice.
			return CertificateInfo != null && CertificateInfo.HasOid(oid);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsStartWithOid(string oid)
		{
			// A null or empty prefix is refused up front, because an empty prefix would match
			// every OID. Ordinal comparison means that "1.2." matches "1.2.5" but not "1.25".
			return !string.IsNullOrEmpty(oid) && CertificateInfo != null && CertificateInfo.Oids.Any(o => o.StartsWith(oid, StringComparison.Ordinal));
		}



		/// <summary>
		/// The certificate of the customer user (its key usage OIDs), null without one.
		/// </summary>
		public static CertificateInfo CertificateInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            // Each read wraps the certificate currently chosen by AsCustomerDigitCertificate,
	            // so the result follows CheckRolesMode scopes as they open and close.
	            return CertificateInfo.Create(AsCustomerDigitCertificate());
			}
        }
        /// <summary>
        /// Runs once, before the type is first used. last_update takes the time of that first use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Customer()
        {
            Flags_Авто_опубликование_извещений = 0;
            last_update = DateTime.Now;
            Flags_Авто_отправка_в_Агзрт = 1;
        }

		#endregion AS METHODS

		#region IPrincipal Members

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsHeadAgency()
		{
			// An empty or null RegNum gives false without a search. This stops a customer with no
			// RegNum from matching customers whose HeadAgencyRegNum is also empty. Only the
			// existence of a subordinate customer matters.
			return !string.IsNullOrEmpty(RegNum)
				&& SearchByAttributes<Customer>(new Hashtable { { "HeadAgencyRegNum", RegNum } }).Length != 0;
		}

		/// <summary>
		/// This customer is the head agency (its RegNum is their HeadAgencyRegNum) of one of the
		/// customers with these IDs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsHeadAgencyForAny(params int[] customerIds)
		{
			// Loads every customer that names this RegNum as its head agency and then filters in
			// memory. An empty customerIds array gives false.
			return !string.IsNullOrEmpty(RegNum)
				&& SearchByAttributes<Customer>(new Hashtable { { "HeadAgencyRegNum", RegNum } })
					.Any(customer => customerIds.Contains(customer.ID));
		}

		/// <summary>
		/// This customer manages, by a confirmed power of attorney, one of the customers with these IDs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsCustomerPowerAttorneysManagerForAny(params int[] customerIds)
		{
			// The confirmed state is fetched once and reused for every power of attorney that is
			// compared.
			CommonState confirmed = CommonState.Confirmed();
			// A power of attorney counts only if it is confirmed, has a customer and that
			// customer's ID is in the list. Entries without a Customer are skipped, not treated as
			// errors.
			return SearchByAttributes<CustomerPowerAttorney>(new Hashtable { { "CustomerManager", this } })
				.Any(attorney => attorney.State == confirmed && attorney.Customer != null && customerIds.Contains(attorney.Customer.ID));
		}

		/// <summary>
		/// IPrincipal entry point for role checks made by name: the name of one of the customer's
		/// stored roles (its main role or an organization role), while it is not annulled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInRole(string role)
		{
			// An annulled customer belongs to no role at all. Role names are compared with string
			// ==, which is ordinal and case-sensitive.
			return IsNotAnnulled() && StoredRoles().Any(customerRole => customerRole.Name == role);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsNotAnnulled()
		{
			// A null state (never saved) counts as not annulled, so the roles of a new customer
			// work before its first save.
			return RegistrationState == null || RegistrationState != CommonState.Annulled;
		}

		/// <summary>
		/// This customer is the head agency of the procedure's customer or of one of its customers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsHeadAgencyFor(Reduction reduction)
		{
			// A null reduction has no customers to be head of.
			if (reduction == null)
				return false;
			// Gathers the IDs of every customer attached to the reduction. Rows without a Customer
			// are skipped.
			var customerIds = SearchByAttributes<ReductionCustomer>(new Hashtable { { "Reduction", reduction } })
				.Where(reductionCustomer => reductionCustomer.Customer != null)
				.Select(reductionCustomer => reductionCustomer.Customer.ID)
				.ToList();
			// The reduction's own customer is added to the attached ones. A duplicate ID does no
			// harm, because IsHeadAgencyForAny only tests Contains.
			if (reduction.Customer != null)
				customerIds.Add(reduction.Customer.ID);
			// Reuses the RegNum-based search, so a customer with no RegNum is never a head agency
			// here.
			return IsHeadAgencyForAny(customerIds.ToArray());
		}

		/// <summary>
		/// The customer's stored roles: its main role and the roles of its organization.
		/// </summary>
		private IEnumerable<CustomerRole> StoredRoles()
		{
			// A lazy iterator: the main role comes first, then the organization roles, and nulls
			// are skipped at each step. A role held both ways is yielded twice, which does not
			// affect the Any checks that use it.
			if (CustomerRole != null)
				yield return CustomerRole;
			foreach (CustomerOrganizationRole organizationRole in CustomerOrganizationRoles)
				if (organizationRole.CustomerRole != null)
					yield return organizationRole.CustomerRole;
		}

		#endregion IPrincipal Members

		#region more methods
		/// <summary>
		/// Runs before each save. It gives a new customer its initial registration state and stamps
		/// the change time.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void BeforeSave()
		{
			// A customer is stored first in the state of a document being formed.
			if (RegistrationState == null)
				RegistrationState = CommonState.Формирование;
			// Set on every save in server local time. It overwrites any LastChangeDate set
			// earlier, such as the one from Внести_изменения.
			LastChangeDate = DateTime.Now;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetFlags(int index)
		{
			// Bit test on Flags. Example: Flags 5 (binary 101) gives true for index 0, false for 1
			// and true for 2. C# masks an int shift count to five bits, so index 32 tests the same
			// bit as index 0.
			return (Flags & (1 << index)) != 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFlags(int index, bool fl)
        {
	        // Sets or clears one bit without saving. Example: with Flags 5, SetFlags(1, true)
	        // gives 7 and SetFlags(0, false) gives 4.
	        Flags = fl ? Flags | (1 << index) : Flags & ~(1 << index);
        }

		/// <summary>
		/// A notification that sends the message (to this customer when it names no one), added to
		/// the customer's list and saved with the customer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddNotification(Message message)
		{
			// A message that names no customer is addressed to this one. The message object passed
			// in is changed.
			if (message.Customer == null)
				message.Customer = this;
			// The notification is only added to the child list. It is stored when the customer is
			// saved.
			Notifications.Add(new NotificationObject { Customer = this, ActionMessage = message, CreateDate = DateTime.Now, StartDate = DateTime.Now });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Формирование_документа()
		{
		}

		/// <summary>
		/// The customer's data is changed: the change is recorded as its action.
		/// </summary>
		// # chosen: the action's text.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Внести_изменения()
		{
			// This value is replaced again by BeforeSave when the customer is next saved.
			LastChangeDate = DateTime.Now;
			// The action is saved at once by AddAction, but the customer itself is not.
			AddAction("Внесение изменений");
		}

		// # chosen: the texts of the customer's action types below.
		/// <summary>
		/// Registration state change. The methods below step through registration, review,
		/// approval, activation and disabling, and the versions that take a string receive the
		/// reason for a rejection or for disabling.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CustomerAction Отправлено_регистрацию()
		{
			// The state changes before the action, so the action is stamped Отправлено_оператору
			// by RegistrationCustomerState.
			RegistrationState = CommonState.На_рассмотрении;
			return AddAction("Отправлено на регистрацию");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Зарегистрировать()
		{
			// Records no action, unlike the rejection methods. RegistrationDate takes server local
			// time. Nothing is saved here.
			RegistrationState = CommonState.Утвержден;
			RegistrationDate = DateTime.Now;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Отклонить_регистрацию(string str)
		{
			// State first, so this action is stamped Отклонен_оператором and carries str as its
			// comment.
			RegistrationState = CommonState.Отклонен;
			AddAction("Отклонение регистрации", false, str);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Отправлено_на_рассмотрение()
		{
			// The same state as Отправлено_регистрацию, but without recording an action.
			RegistrationState = CommonState.На_рассмотрении;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Утвержден()
		{
			// The same state as Зарегистрировать, but RegistrationDate is left unchanged.
			RegistrationState = CommonState.Утвержден;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Отклонен(string str)
		{
			// Like Отклонить_регистрацию, but with a different action type text.
			RegistrationState = CommonState.Отклонен;
			AddAction("Отклонение", false, str);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Активировать()
		{
			// Only the Active flag changes; no action is recorded and the registration state stays
			// the same.
			Active = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Отключить(string str)
		{
			// The action carries str as the reason. The registration state, and so the action's
			// CustomerState, stays unchanged.
			Active = false;
			AddAction("Отключение", false, str);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CustomerAction AddAction(string actionType)
		{
			// Delegates to the full overload: the customer is not saved and there is no comment.
			return AddAction(actionType, false);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CustomerAction AddAction(string actionType, bool direct_save)
		{
			return AddAction(actionType, direct_save, null);
		}
		/// <summary>
		/// The action is stored with the customer's registration state at the time of the call, so
		/// a state change comes before it. With direct_save the customer is saved too.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CustomerAction AddAction(string actionType, bool direct_save, string comment)
		{
			// A new action row is created for each call; repeated calls record repeated actions.
			CustomerAction action = new CustomerAction();
			action.ActionDate = DateTime.Now;
			action.ActionType = actionType;
			action.Comment = comment;
			action.Customer = this;
			// The state is taken at call time, which is why callers change RegistrationState
			// before calling this.
			action.CustomerState = RegistrationCustomerState();
			action.User = User.CurrentUser;
			// The action is stored before the customer. With direct_save, a failed customer save
			// leaves the action already stored.
			action.Save();
			if (direct_save)
			{
				Save();
			}
			return action;
		}

		/// <summary>
		/// The registration state as the state of a customer's action.
		/// </summary>
		private CustomerState RegistrationCustomerState()
		{
			// Maps the registration state to an action state. Example: На_рассмотрении gives
			// Отправлено_оператору. Null, and any state not listed (such as Формирование or
			// Annulled), gives Формирование_документа.
			if (RegistrationState == null)
				return CustomerState.Формирование_документа;
			if (RegistrationState == CommonState.На_рассмотрении)
				return CustomerState.Отправлено_оператору;
			if (RegistrationState == CommonState.Утвержден)
				return CustomerState.Утвержден_оператором;
			if (RegistrationState == CommonState.Отклонен)
				return CustomerState.Отклонен_оператором;
			return CustomerState.Формирование_документа;
		}

		public bool EMailCheckedIsNull
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return true;
			}
        }

		public static PathsCollection AllBaseAttributesForLogin
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return null;

			}
        }

		/// <summary>
		/// Sends the customer a letter to confirm its e-mail: the platform's site and the customer's
		/// code (its Guid, made when it has none) to confirm with.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SendMessage_ForEmailChecked()
		{
			// A Guid is made only when missing, and only on this object; it reaches the store when
			// the customer is saved. An existing Guid is reused as the confirmation code.
			if (string.IsNullOrEmpty(Guid))
				Guid = System.Guid.NewGuid().ToString();
			// The body gives the address, the customer's name, the site from EtpSetting.SiteHref
			// and the Guid as the code to enter.
			Message.Отправить_письмо(this, "Подтверждение адреса электронной почты",
				"Адрес " + EMail + " указан для " + Name + " на площадке " + EtpSetting.SiteHref
				+ ". Для подтверждения адреса введите на площадке код " + Guid + ".", true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Customer Найти_по_INNKPP(string inn, string kpp)
		{
			// Exact INN and KPP match, returning the first customer the search gives or null when
			// there is none.
			return SearchByAttributes<Customer>(new Hashtable { { "INN", inn }, { "KPP", kpp } }).FirstOrDefault();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Проверка_Names_является_уникальным(string full_name, string name,
            Customer current)
        {
	        // Loads every customer and filters in memory. The current customer is excluded by
	        // reference or by ID. An empty full_name or name is ignored, so with both empty the
	        // answer is always true. Example: name "A" is unique unless some other customer has
	        // Name "A".
	        return !SearchByAttributes<Customer>().Any(customer => !ReferenceEquals(customer, current)
		        && (current == null || customer.ID != current.ID)
		        && ((!string.IsNullOrEmpty(full_name) && customer.FullName == full_name)
			        || (!string.IsNullOrEmpty(name) && customer.Name == name)));
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Проверка_INNKPP_является_уникальным(string inn, string kpp,
		Customer current)
		{
			// True when no other customer has this INN and KPP pair. The current one is excluded
			// as in the name check.
			return !SearchByAttributes<Customer>(new Hashtable { { "INN", inn }, { "KPP", kpp } })
				.Any(customer => !ReferenceEquals(customer, current) && (current == null || customer.ID != current.ID));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateTimeOffset DateToMoscowTimeZone(DateTime date)
		{
			// Always +3 hours, whatever the customer's zone. Example: 09:00 UTC gives 12:00+03:00.
			return AsUtc(date).ToOffset(MoscowUtcOffset);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateTimeOffset DateToCustomerZoneForExport(DateTime date)
		{
			// Unspecified dates are taken as UTC. Local dates keep their local offset before the
			// conversion.
			DateTimeOffset utc = AsUtc(date);
			// The offset is chosen for the UTC instant itself. Example: a zone with hour
			// difference 4 gives +07:00, so 09:00Z becomes 16:00+07:00.
			return utc.ToOffset(UtcOffsetFor(utc.UtcDateTime));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string DateToMoscowTimeZoneAsString(DateTime date, string format)
		{
			// format follows DateTimeOffset.ToString, so an offset specifier such as "zzz" would
			// print +03:00.
			return DateToMoscowTimeZone(date).ToString(format);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TimeSpan CurrentCustomerTimeZone()
		{
			// The customer's offset at the present instant, including the zone choice and the
			// server's summer time.
			return UtcOffsetFor(DateTime.UtcNow);
		}

		/// <summary>
		/// Whether the certificate is a user's of a specialized organization that may act for the
		/// customer: its organization holds that role and the certificate carries the specialized
		/// organization's administrator or authorized specialist OID.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Проверка_прав_пользователя_спец_организации(CustomerDigitCertificate dig_spec_org)
		{
			// Null info short-circuits before dig_spec_org is read, so a certificate that gives no
			// info is simply refused.
			Order.Common.CertificateInfo info = Order.Common.CertificateInfo.Create(dig_spec_org);
			// The role is checked on the customer the certificate belongs to (its "Customer"
			// value); this instance's own data takes no part. Either the admin OID or the
			// authorized OID is enough.
			return info != null && Роль_Специализированная_организация(dig_spec_org.GetValue<Customer>("Customer"))
				&& (info.HasOid(CertificateOid.id_eku_GF05_specializedOrg_admin) || info.HasOid(CertificateOid.id_eku_GF05_specializedOrg_authorized));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public  DateTime GetLocalDateTime(DateTime utcDateTime)
        {
	        // Adds the offset looked up for the UTC value. The DateTime's Kind is left as it was.
	        // Example: 09:00 UTC with an offset of +7 gives 16:00.
	        return utcDateTime + UtcOffsetFor(utcDateTime);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateTime GetUTCDateTime(DateTime localDateTime)
		{
			// Subtracts the offset looked up at the local value. Example: 16:00 with an offset of
			// +7 gives 09:00.
			return localDateTime - UtcOffsetFor(localDateTime);
		}

		// # chosen: Moscow time is UTC+3 all year; the zones' hours (HourDiv) are counted from it.
		private static readonly TimeSpan MoscowUtcOffset = TimeSpan.FromHours(3);

		// # chosen: the customers' new zones (TimeZoneNew) are in force from the day Russia's zones
		// changed, 26 October 2014.
		private static readonly DateTime NewTimeZoneDate = new DateTime(2014, 10, 26);

		/// <summary>
		/// The shift from UTC of the customer's zone on the date: Moscow's shift and the zone's hours
		/// from Moscow in summer (while the server keeps summer time) or in winter; Moscow's without a
		/// zone.
		/// </summary>
		private TimeSpan UtcOffsetFor(DateTime date)
		{
			// A customer with no zone at all uses the bare +3 offset.
			TimeZone zone = GetTimeZoneForDate(date);
			if (zone == null)
				return MoscowUtcOffset;
			// The server's own summer time decides between the two hour differences, for the given
			// date.
			int hours = System.TimeZoneInfo.Local.IsDaylightSavingTime(date) ? zone.SummerHourDiv : zone.WinterHourDiv;
			// Example: WinterHourDiv 2 gives 3 + 2 = 5 hours. A negative difference such as -1
			// gives +2.
			return MoscowUtcOffset + TimeSpan.FromHours(hours);
		}

		/// <summary>
		/// The date as an instant; a date of no kind is UTC, as the stored times are.
		/// </summary>
		private static DateTimeOffset AsUtc(DateTime date)
		{
			// Unspecified becomes UTC with no shift. Utc and Local dates are passed to
			// DateTimeOffset, which gives them offset zero and the server's local offset
			// respectively.
			return new DateTimeOffset(date.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(date, DateTimeKind.Utc) : date);
		}

		/// <summary>
		/// Static helper that works only from the given begin date and does not depend on any
		/// customer: the nearest actions of the regulations are those due by the end of the next
		/// working day after the date (the last second of that day).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DateTime GetNearestRegulationsActionMaxDateTime(DateTime beginDate)
		{
			// .Date drops the time of day. The working date found is then extended to 23:59:59 of
			// that day by adding one day and taking one second away.
			return CalendarDay.GetFirstWorkingDateSince(beginDate.Date, 1).AddDays(1).AddSeconds(-1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CheckExistenceCustomersForThreePartySigning()
		{
			// The customers this one (as the managing party) signs contracts with.
			return SearchByAttributes<ThreePartySigningContractCustomer>(new Hashtable { { "CustomerManager", this } }).Any();
		}

		// # chosen: the themes and texts of the three-party signing letters below.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MessageSendToCustomersThreePartyAdd(Customer to)
		{
			// Sent to the added customer; the text names both this customer and the recipient.
			Message.Отправить_письмо(to, "Трехстороннее подписание контрактов",
				Name + " включил " + to.Name + " в число заказчиков, контракты которых подписываются с его участием.", true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MessageSendToCustomersThreePartyDelete(Customer to)
		{
			// The counterpart of MessageSendToCustomersThreePartyAdd, sent on removal.
			Message.Отправить_письмо(to, "Трехстороннее подписание контрактов",
				Name + " исключил " + to.Name + " из числа заказчиков, контракты которых подписываются с его участием.", true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MessageSendToCustomersThreePartyUseAdd(Customer to, Contract contract)
		{
			// The subject and the body both carry the contract number.
			Message.Отправить_письмо(to, "Трехстороннее подписание контракта № " + contract.ContractNumber,
				"Контракт № " + contract.ContractNumber + " подписывается с участием " + Name + ".", true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MessageSendToCustomersThreePartyUseDelete(Customer to, Contract contract)
		{
			// The counterpart of MessageSendToCustomersThreePartyUseAdd, sent when this customer
			// leaves the signing.
			Message.Отправить_письмо(to, "Трехстороннее подписание контракта № " + contract.ContractNumber,
				"Контракт № " + contract.ContractNumber + " подписывается без участия " + Name + ".", true);
		}

		/// <summary>The contract's customer is told that this customer allows the contract to be signed.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MessageSendToCustomersThreePartyAllowSigning(Contract contract)
		{
			// Addressed to the contract's customer, not to a recipient passed in by the caller.
			Message.Отправить_письмо(contract.Customer, "Трехстороннее подписание контракта № " + contract.ContractNumber,
				Name + " разрешил подписание контракта № " + contract.ContractNumber + ".", true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Customer CreateCustomer()
		{
			// The object is not saved and has ID 0 until it is. The Guid is set up front, so
			// export and e-mail confirmation have a code at once.
			return new Customer
			{
				Guid = System.Guid.NewGuid().ToString(),
				RegistrationState = CommonState.Формирование,
				CustomerFlags = new CustomerFlags()
			};
		}

		public TimeZone NewTimeZone
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            // The new zone falls back to the registration zone when no new zone is set.
	            return TimeZoneNew ?? TimeZone;
			}
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TimeZone GetTimeZoneForDate(DateTime date)
		{
			// Before the change date, the registration zone is used, with the new zone as
			// fallback. On or after it, the new zone is used, with the registration zone as
			// fallback. DateTime comparison ignores Kind, so a UTC date and a local date are
			// compared on their raw values.
			return date < NewTimeZoneDate ? TimeZone ?? TimeZoneNew : NewTimeZone;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CanViewParticipantRequests()
		{
			// Reads through the parameter map, which means the ShowParticipantRequestsToCustomers
			// field.
			return GetParameterValue(CustomParameterName.ShowApplicationsToCustomer);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetIdByRegNumber(string regNumber)
		{
			// Looks up by exact RegNum. A missing customer gives 0, the same value an unsaved
			// customer's ID has.
			Customer customer = LoadObject<Customer>("RegNum", regNumber);
			return customer == null ? 0 : customer.ID;
		}

		public static PathsCollection AllBaseAttributes
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            // The stored attributes, without the child lists.
	            return new PathsCollection(GetAllBaseAttributes(typeof(Customer))
		            .Where(path => typeof(Customer).GetProperty(path.Name).PropertyType != typeof(ChildList)));
			}
        }


		#endregion

		#region Get_Properties

		public static PathsCollection AllAttributes
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            // All base attributes, including the child lists that AllBaseAttributes leaves
	            // out.
	            return GetAllBaseAttributes(typeof(Customer));
			}
        }

		public static PathsCollection AllAttributesForExport
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            // The stored attributes and the lists the export of the customer writes.
	            PathsCollection paths = AllBaseAttributes;
	            // The four child lists added by name, each as a path on Customer.
	            foreach (string list in new[] { "CustomerOrganizationRoles", "CustomerPaymentRequisites", "CustomerBudgets", "DigitCertificates" })
		            paths.Add(new Path(typeof(Customer), list));
	            return paths;

			}
        }

        public string AuthenticationType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return null;
			}
        }
        public bool IsAuthenticated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return true;
			}
        }
        public IIdentity Identity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            // The customer is its own identity, matching IIdentity on this class.
	            return this;
			}
        }

		#endregion

		#region IPrincipal Members

		public bool IsAgreementWithCustomerManagerRequiredForAntidumping
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            // Stored in the BaseObject attribute bag under the property's name, not in a
	            // backing field. This holds for each Get/Set property that follows; the key must
	            // match the stored attribute name.
	            return Get<bool>("IsAgreementWithCustomerManagerRequiredForAntidumping");
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
	            Set("IsAgreementWithCustomerManagerRequiredForAntidumping", value);
            }
        }

		#endregion

		#region Set_Controls

		public bool IsThreePartySigning
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            // Read and written through the attribute bag by name.
	            // CheckExistenceCustomersForThreePartySigning looks at stored rows instead of this
	            // flag.
	            return Get<bool>("IsThreePartySigning");
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
	            Set("IsThreePartySigning", value);
            }
        }

		public ChildList ThreePartySigningContractCustomers
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
	            // Child lists here are fetched by name through GetChildList, while the properties
	            // further down index ChildLists with "Customer."-prefixed keys.
	            return GetChildList("ThreePartySigningContractCustomers");
			}
        }

		public ChildList ContractPayerCustomers
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return GetChildList("ContractPayerCustomers");

			}
        }

		#endregion

		public bool IsAgreementWithSupervisoryAuthorityRequired
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return Get<bool>("IsAgreementWithSupervisoryAuthorityRequired");
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
	            Set("IsAgreementWithSupervisoryAuthorityRequired", value);
            }
        }

		public bool IsCanEditProtocolDate
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return Get<bool>("IsCanEditProtocolDate");
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
	            Set("IsCanEditProtocolDate", value);
            }
        }

		public bool IsAcceptReturnContractInStateFormation
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return Get<bool>("IsAcceptReturnContractInStateFormation");
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
	            Set("IsAcceptReturnContractInStateFormation", value);
            }
        }

		public string OKTMO
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return Get<string>("OKTMO");
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
	            Set("OKTMO", value);
            }
        }

		public string OKTMOPPO
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return Get<string>("OKTMOPPO");
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
	            Set("OKTMOPPO", value);
            }
        }

		public bool IsIntroducedMoneyAccountDocumentRequired
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return Get<bool>("IsIntroducedMoneyAccountDocumentRequired");
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
	            Set("IsIntroducedMoneyAccountDocumentRequired", value);
            }
        }
		public bool ShowSecondParticipantContractAttentionLevel
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            // This is the field that the ShowContractActionsForSecondParticipant parameter
	            // maps to, so that parameter is read through this name.
	            return Get<bool>("ShowSecondParticipantContractAttentionLevel");
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
	            Set("ShowSecondParticipantContractAttentionLevel", value);
			}
        }

		public bool GenerateProtocolOnServerOnly
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return Get<bool>("GenerateProtocolOnServerOnly");
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
	            Set("GenerateProtocolOnServerOnly", value);
            }
        }

		public bool ShowRequirementsByArticle31InSecondParts
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return Get<bool>("ShowRequirementsByArticle31InSecondParts");
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
	            Set("ShowRequirementsByArticle31InSecondParts", value);
            }
        }

		public bool RunProceduresOnFks
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            // The parameter map points RunProceduresOnFks at this same name.
	            return Get<bool>("RunProceduresOnFks");
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
	            Set("RunProceduresOnFks", value);
            }
        }

		public DateTime? RegistrationInTaxAuthorityDate
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return Get<DateTime?>("RegistrationInTaxAuthorityDate");
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
	            Set("RegistrationInTaxAuthorityDate", value);
            }
        }

		public bool SetTradeBeginTimeInReductionCustomerTimeZone
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return Get<bool>("SetTradeBeginTimeInReductionCustomerTimeZone");
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
	            // The same name is used by the parameter map entry for this setting.
	            Set("SetTradeBeginTimeInReductionCustomerTimeZone", value);
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInCustomerRoles(int roleId)
		{
			// Matches by role ID over both the main role and the organization roles. Unlike
			// IsInRole, an annulled customer still passes.
			return StoredRoles().Any(customerRole => customerRole.ID == roleId);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Заказчик()
		{
			// Static role checks without a customer argument use AsCustomer, so they follow an
			// open CheckRolesMode.
			return Роль_Заказчик(AsCustomer());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Заказчик(Customer customer)
		{
			// Only the stored role is checked, with no certificate OID, unlike the two-step checks
			// below.
			return HasRole(customer, CustomerRole.Заказчик);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Специализированная_организация()
		{
			return Роль_Специализированная_организация(AsCustomer());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Специализированная_организация(Customer customer)
		{
			return HasRole(customer, CustomerRole.Специализированная_организация);
		}

		/// <summary>
		/// Данный метод проверяет, является ли пользователь уполномоченным органом (должны явно присутствовать роли "Уполномоченный
		/// орган" и "Уполномоченный специалист")
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Уполномоченный_орган()
		{
			// Uses the same two-step check as the overload taking a customer, applied to the
			// current customer.
			return Роль_Уполномоченный_орган(AsCustomer());
		}

		/// <summary>
		/// Данный метод проверяет, является ли пользователь уполномоченным органом (должны явно присутствовать роли "Уполномоченный
		/// орган" и "Уполномоченный специалист")
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Уполномоченный_орган(Customer customer)
		{
			// Needs the stored role and a specialist OID that counts only for the
			// authorized-agency pair. Example: a certificate carrying only the customer-specialist
			// OID fails, even if the customer also holds the Заказчик role.
			return HasRole(customer, CustomerRole.Уполномоченный_орган)
				&& Роль_Уполномоченный_специалист(customer, RoleFilter.AuthorizedAgency);
		}

		/// <summary>
		///     Данный метод проверяет, является ли пользователь уполномоченным учреждением (должны явно присутствовать роли
		///     "Уполномоченное
		///     учреждение" и "Уполномоченное учреждение")
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Уполномоченное_учреждение(Customer customer)
		{
			// The same two-step test, restricted to the authorized-institution pair.
			return HasRole(customer, CustomerRole.Уполномоченное_учреждение)
				&& Роль_Уполномоченный_специалист(customer, RoleFilter.AuthorizedInstitution);
		}

		/// <summary>
		///     Данный метод проверяет, является ли пользователь уполномоченным учреждением (должны явно присутствовать роли
		///     "Уполномоченное
		///     учреждение" и "Уполномоченное учреждение")
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Уполномоченное_учреждение()
		{
			// The current customer's version of the check above.
			return Роль_Уполномоченное_учреждение(AsCustomer());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Организация_осуществляющая_полномочия_заказчика(Customer customer)
		{
			// Checks only the stored role, with no certificate OID.
			return HasRole(customer, CustomerRole.Организация_осуществляющая_полномочия_заказчиков);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Организация_осуществляющая_полномочия_заказчика()
		{
			return Роль_Организация_осуществляющая_полномочия_заказчика(AsCustomer());
		}

		/// <summary>
		///     Проверяет, является ли организация уполномоченным органом или уполномоченным учреждением
		/// </summary>
		/// <param name="customer">организация</param>
		/// <returns>является ли организация уполномоченным органом или уполномоченным учреждением</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsAuthorizedOrAuthorizedInstitution(Customer customer)
		{
			// The stored role and matching specialist OID of either kind is enough.
			return Роль_Уполномоченный_орган(customer) || Роль_Уполномоченное_учреждение(customer);
		}

		/// <summary>
		///     Проверяет, является ли организация уполномоченным органом или уполномоченным учреждением
		/// </summary>
		/// <returns>является ли организация уполномоченным органом или уполномоченным учреждением</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsAuthorizedOrAuthorizedInstitution()
		{
			return IsAuthorizedOrAuthorizedInstitution(AsCustomer());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool  Роль_Организации(Customer customer, CustomerRole customerRole, string oid)
        {
	        // The OID of an organization role is the prefix of its users' OIDs, the dot included.
	        return HasRole(customer, customerRole) && (IsInOidRole(oid) || IsStartWithOid(oid + "."));

		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Администратор()
		{
			return Роль_Администратор(AsCustomer());
		}



		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Администратор(Customer customer)
		{
			// Five admin OIDs, one per organization role, checked with RoleFilter.Any. Each one
			// counts only together with its own role.
			return Роль_Пользователя(customer, RoleFilter.Any, CertificateOid.id_eku_GF05_customer_admin, CertificateOid.id_eku_GF05_authorized_admin,
				CertificateOid.id_eku_GF05_authorizedInstitution_admin, CertificateOid.id_eku_GF05_specializedOrg_admin, CertificateOid.id_eku_GF09_carryingOutCustomerAuthority_admin);
		}
		//Методы для определения ролей пользователя
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Уполномоченный_специалист(RoleFilter filter = RoleFilter.Any)
		{
			return Роль_Уполномоченный_специалист(AsCustomer(), filter);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Уполномоченный_специалист(Customer customer, RoleFilter filter = RoleFilter.Any)
		{
			// The specialist OIDs, paired with the same five roles in the same order.
			return Роль_Пользователя(customer, filter, CertificateOid.id_eku_GF05_customer_authorized, CertificateOid.id_eku_GF05_authorized_authorized,
				CertificateOid.id_eku_GF05_authorizedInstitution_authorized, CertificateOid.id_eku_GF05_specializedOrg_authorized, CertificateOid.id_eku_GF09_carryingOutCustomerAuthority_authorized);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Специалист_с_правом_подписи_контракта(RoleFilter filter = RoleFilter.Any)
		{
			return Роль_Специалист_с_правом_подписи_контракта(AsCustomer(), filter);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Специалист_с_правом_подписи_контракта(Customer customer, RoleFilter filter = RoleFilter.Any)
		{
			// The specialized organization has no signing OID, so that pair is dropped. Such an
			// organization passes only through one of its other roles.
			return Роль_Пользователя(customer, filter, CertificateOid.id_eku_GF05_customer_sign, CertificateOid.id_eku_GF05_authorized_sign,
				CertificateOid.id_eku_GF05_authorizedInstitution_sign, null, CertificateOid.id_eku_GF09_carryingOutCustomerAuthority_sign);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Специалист_с_правом_направления_шаблона_контракта(RoleFilter filter = RoleFilter.Any)
		{
			return Роль_Специалист_с_правом_направления_шаблона_контракта(AsCustomer(), filter);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Специалист_с_правом_направления_шаблона_контракта(Customer customer, RoleFilter filter = RoleFilter.Any)
		{
			// As with signing, there is no OID for the specialized organization, so only the other
			// four pairs can pass.
			return Роль_Пользователя(customer, filter, CertificateOid.id_eku_GF05_customer_template, CertificateOid.id_eku_GF05_authorized_template,
				CertificateOid.id_eku_GF05_authorizedInstitution_template, null, CertificateOid.id_eku_GF09_carryingOutCustomerAuthority_template);
		}

		/// <summary>
		/// An immutable pair of an organization role and the certificate OID that grants the user
		/// right within that role.
		/// </summary>
		public struct CustomerOidCorrelation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public CustomerOidCorrelation(CustomerRole role, string oid)
			{
				// Both values are fixed at construction, since the properties are get-only.
				Role = role;
				Oid = oid;
			}

			public CustomerRole Role { get; }

			public string Oid { get; }
		};

		/// <summary>
		/// The user's role in whichever of the organization roles of the filter the customer holds:
		/// the role's OID in that organization role (null where the role has none).
		/// </summary>
		private static bool Роль_Пользователя(Customer customer, RoleFilter filter, string customerOid, string authorizedOid,
			string institutionOid, string specializedOrgOid, string carryingOutOid)
		{
			// The order is fixed and matches the parameter order. A null OID means the right does
			// not exist for that role.
			var correlations = new List<CustomerOidCorrelation>
			{
				new CustomerOidCorrelation(CustomerRole.Заказчик, customerOid),
				new CustomerOidCorrelation(CustomerRole.Уполномоченный_орган, authorizedOid),
				new CustomerOidCorrelation(CustomerRole.Уполномоченное_учреждение, institutionOid),
				new CustomerOidCorrelation(CustomerRole.Специализированная_организация, specializedOrgOid),
				new CustomerOidCorrelation(CustomerRole.Организация_осуществляющая_полномочия_заказчиков, carryingOutOid),
			};
			// Pairs with a null OID are dropped before the check, so they can never match.
			return Проверить_Роль(customer, correlations.Where(correlation => correlation.Oid != null), filter);
		}

		/// <summary>
		/// The filter bit of an organization role (none for the roles the filter does not name).
		/// </summary>
		private static RoleFilter RoleFilterOf(CustomerRole role)
		{
			// Roles are compared by ID. Example: a role whose ID equals that of
			// Уполномоченный_орган maps to RoleFilter.AuthorizedAgency.
			if (SameRole(role, CustomerRole.Заказчик)) return RoleFilter.Customer;
			if (SameRole(role, CustomerRole.Уполномоченный_орган)) return RoleFilter.AuthorizedAgency;
			if (SameRole(role, CustomerRole.Уполномоченное_учреждение)) return RoleFilter.AuthorizedInstitution;
			if (SameRole(role, CustomerRole.Специализированная_организация)) return RoleFilter.SpecializedOrg;
			if (SameRole(role, CustomerRole.Организация_осуществляющая_полномочия_заказчиков)) return RoleFilter.CarryingOutCustomerAuthority;
			// A role not listed gets 0, and its pair then fails every filter test in
			// Проверить_Роль.
			return 0;
		}

		private static bool SameRole(CustomerRole role, CustomerRole other)
		{
			// Null on either side gives false, never an exception.
			return role != null && other != null && role.ID == other.ID;
		}

		/// <summary>
		/// The customer holds the role among its stored roles.
		/// </summary>
		private static bool HasRole(Customer customer, CustomerRole role)
		{
			// Null customer or null role gives false.
			return customer != null && role != null && customer.IsInCustomerRoles(role.ID);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Проверить_Роль(
			Customer customer,
			IEnumerable<CustomerOidCorrelation> customerOidCorrelation,
			RoleFilter filter = RoleFilter.Any
		)
		{
			// A pair counts when its organization role is in the filter, the customer holds that role
			// and the user's certificate carries the OID.
			return customer != null && customerOidCorrelation.Any(correlation =>
				(filter & RoleFilterOf(correlation.Role)) != 0
				&& HasRole(customer, correlation.Role)
				&& IsInOidRole(correlation.Oid));
		}
		/// <summary>
		/// Whether the session's customer user may work with requests for contract termination: an
		/// administrator or a specialist with the right to sign contracts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool HasAccessToRequestForContractTermination()
		{
			// Either role, each under RoleFilter.Any, for the current customer and certificate.
			return Роль_Администратор() || Роль_Специалист_с_правом_подписи_контракта();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Роль_Уполномоченный_специалист_Сущности()
		{
			// This customer's roles are checked together with the OIDs of the current user's
			// certificate, not a certificate of this customer.
			return Роль_Уполномоченный_специалист(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Роль_Специалист_с_правом_направления_шаблона_контракта_Сущности()
		{
			// Same pairing: this customer's roles with the current certificate's OIDs.
			return Роль_Специалист_с_правом_направления_шаблона_контракта(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Роль_Специалист_с_правом_подписи_контракта_Сущности()
		{
			// Same pairing as the two wrappers above, for the signing right.
			return Роль_Специалист_с_правом_подписи_контракта(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsMainRoleIsCustomerAndMore()
		{
			// The main role is Заказчик and the organization holds another role besides it.
			return SameRole(CustomerRole, CustomerRole.Заказчик)
				&& StoredRoles().Any(customerRole => !SameRole(customerRole, CustomerRole.Заказчик));
		}

		#region Properties

		public int ID
		{
			// 0 until the customer is saved. Equal and GetIdByRegNumber rely on this.
			get { return _ID; }
			set { _ID = value; }
		}

		public string Guid
		{
			get { return _Guid; }
			set { _Guid = value; }
		}

		public string RegNum
		{      
			get { return _RegNum; }
			set { _RegNum = value; }
		}

		public CommonState RegistrationState
		{
			get
			{
				// Null until BeforeSave or CreateCustomer sets it. IsNotAnnulled and
				// RegistrationCustomerState both treat null as a valid case.
				return _RegistrationState;
			}
			set { _RegistrationState = value; }
		}

		public DateTime RegistrationDate
		{
			get { return _RegistrationDate; }
			set { _RegistrationDate = value; }
		}

		public DateTime LastChangeDate
		{
			get { return _LastChangeDate; }
			set { _LastChangeDate = value; }
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string FullName
		{
			get { return _FullName; }
			set { _FullName = value; }
		}

		public string OGRN
		{
			get { return _OGRN; }
			set { _OGRN = value; }
		}

		public string INN
		{
			get { return _INN; }
			set { _INN = value; }
		}

		public string KPP
		{
			get { return _KPP; }
			set { _KPP = value; }
		}

		public string OKPO
		{
			get { return _OKPO; }
			set { _OKPO = value; }
		}

		public string OKOPF
		{
			get { return _OKOPF; }
			set { _OKOPF = value; }
		}

		public string HeadAgencyRegNum
		{
			get { return _HeadAgencyRegNum; }
			set { _HeadAgencyRegNum = value; }
		}

		public string HeadAgencyFullName
		{
			get { return _HeadAgencyFullName; }
			set { _HeadAgencyFullName = value; }
		}

		public string EMail
		{
			get { return _EMail; }
			set { _EMail = value; }
		}

		public bool EMailChecked
		{
			get { return _EMailChecked; }
			set { _EMailChecked = value; }
		}

		public bool EMailFaulted
		{
			get { return _EMailFaulted; }
			set { _EMailFaulted = value; }
		}

		public string Phone
		{
			get { return _Phone; }
			set { _Phone = value; }
		}

		public string FAX
		{
			get { return _FAX; }
			set { _FAX = value; }
		}

		public string Manager
		{
			get { return _Manager; }
			set { _Manager = value;
			}
		}

		public string Post
		{
			get { return _Post; }
			set { _Post = value; }
		}

		public bool Active
		{
			get { return _Active; }
			set { _Active = value; }
		}

		public bool ActualOnOOC
		{
			get { return _ActualOnOOC; }
			set { _ActualOnOOC = value; }
		}

		public Customer Parent
		{
			get { return _Parent; }
			set { _Parent = value; }
		}

		public int Flags
		{
			// Bits read and written by GetFlags and SetFlags.
			get { return _Flags; }
			set { _Flags = value; }
		}

		public ChildList CustomerFiles
		{
			get
			{
				// Child lists are looked up by key. The same key must be used everywhere for the
				// same list.
				return ChildLists["Customer.customerfile"];
			}
        }

		public ChildList ChangesFiles
		{
			get
			{
				return ChildLists["Customer.changesfile"];
			}
        }

        public ChildList DigitCertificates
        {
            get
            {
                return ChildLists["Customer.certificate"];
            }
        }

		public int AgzrtID
		{
			get
			{
				return _Agzrt_ID;
			}
			set { _Agzrt_ID = value; }
		}

		public CustomerRole CustomerRole
		{
			get
			{
				return _customer_role;
			}
			set { _customer_role = value; }
		}

        public ChildList CustomerOrganizationRoles => ChildLists["Customer.organizationRole"];

		public CustomerLevel CustomerLevel
		{
			get { return _CustomerLevel; }
			set { _CustomerLevel = value; }
		}


		public CustomerType CustomerType
		{
			get { return _CustomerType; }
			set { _CustomerType = value; }
		}

		public string IdentificationNumber
		{ get { return _IdentificationNumber; } set { _IdentificationNumber = value; } }

		public string IdentificationNumber2
		{
			get { return _IdentificationNumber2; }
			set { _IdentificationNumber2 = value; }
		}

		public string Link
		{
			get { return _Link; }
			set { _Link = value; }
		}

		public string ContactPerson
		{
			get { return _ContactPerson; }
			set { _ContactPerson = value; }
		}

		public string AdditionalContacts
		{
			get { return _AdditionalContacts; }
			set { _AdditionalContacts = value; }
		}

		public PaymentRequisites PaymentRequisites
		{
			get 
			{
				return _OldPaymentSpecialOrg;
			}
			set 
			{
				_OldPaymentSpecialOrg = value;
			}
		}

		public PaymentRequisites PaymentRequisites2
		{
			get
			{
				return _PaymentRequisites2;
			}
			set
			{
				_PaymentRequisites2 = value;
			}
		}

		public ChildList CustomerPaymentRequisites => ChildLists["Customer.customerPaymentRequisites"];

		public Address Address
		{
			get { return _RegistrationAddress; }
			set { _RegistrationAddress = value; }
		}

		public TimeZone TimeZone
		{
			// The registration zone, which GetTimeZoneForDate uses for dates before the zone
			// change.
			get { return _RegistrationTimeZone; }
			set { _RegistrationTimeZone = value; }
		}

		public TimeZone TimeZoneNew
		{
			// The zone used from the change date on. It falls back to TimeZone through
			// NewTimeZone.
			get { return _NewTimeZone; }
			set { _NewTimeZone = value; }
        }

        public ChildList History
		{
			get { return _schildlist["файловая_история"]; }
        }

		public byte[] Signature
		{
			get
			{
                return _Signature;
			}
			set { _Signature = value; }
		}

		public CommonState QueryState
		{
			get { return _QueryState; }
			set { _QueryState = value; }
		}

		public CustomerDigitCertificate QueryCustomer
		{
			get { return _QueryCustomer; }
			set { _QueryCustomer = value; }
		}

		/// <summary>
		/// The list AddNotification adds to.
		/// </summary>
		public ChildList Notifications => ChildLists["Customer.notificaton"];

		#region SetGet CustomerFlags

		public CustomerFlags CustomerFlags
		{
			get
			{
				return _customer_flags;
			}
			set { _customer_flags = value; }
		}

		public CustomerAgent CustomerAgent
		{
			get 
			{ 
                return _CustomerAgent; 
			}
			set
			{
				_CustomerAgent = value;
			}
		}

		public bool ShowParticipantRequestsToCustomers
		{
			get { return _ShowParticipantRequestsToCustomers; }
			set { _ShowParticipantRequestsToCustomers = value; }
		}

		public bool DuplicateNotificationsToContactPersons
		{
			get { return _DuplicateNotificationsToContactPersons; }
			set { _DuplicateNotificationsToContactPersons = value; }
		}

		public bool ShowRequiredActionByCustomerContracts
		{
			get { return _ShowRequiredActionByCustomerContracts; }
			set { _ShowRequiredActionByCustomerContracts = value; }
		}

		public bool ProductionCountryInfoRequired
		{
			get { return _ProductionCountryInfoRequired; }
			set { _ProductionCountryInfoRequired = value; }
		}

		#endregion SetGet CustomerFlags

		public bool SendRequestForClarificationNotificationToCustomers
		{
			get { return _SendRequestForClarificationNotificationToCustomers; }
			set { _SendRequestForClarificationNotificationToCustomers = value; }
		}

		public ProcurementDocuments ProcurementDocuments
		{
			get { return _ProcurementDocuments; }
			set { _ProcurementDocuments = value; }
		}

		public bool NotifyResponsiblePersonOnReductionEvents
		{
			get { return _NotifyResponsiblePersonOnReductionEvents; }
			set { _NotifyResponsiblePersonOnReductionEvents = value; }
		}

		public bool? ShowParticipantRequestCountsToCustomers
		{
			get { return _ShowParticipantRequestCountsToCustomers; }
			set { _ShowParticipantRequestCountsToCustomers = value; }
		}

		public ChildList CustomerBudgets
		{
			get { return _CustomerBudgets; }
        }

		// Специализированная организация с помошью данного метода отправляет сообщения заказчикам
		// # chosen: the theme and text of the invitation.
		public void SendInviteForParticipants(Reduction reduction)
		{
			// Writes to every customer attached to the reduction except this one and null entries.
			// Each letter carries the reduction.
			foreach (var customer in SearchByAttributes<ReductionCustomer>(new Hashtable { { "Reduction", reduction } })
				.Select(reductionCustomer => reductionCustomer.Customer).Where(customer => customer != null && customer.ID != ID))
				Message.Отправить_письмо(customer, "Приглашение к участию в закупке № " + reduction.Number,
					Name + " приглашает " + customer.Name + " принять участие в закупке № " + reduction.Number + ".", true, null, reduction);
		}

		public bool SendContractDisagreementNotification
		{
			get { return _SendContractDisagreementNotification; }
			set { _SendContractDisagreementNotification = value; }
		}

		public ChildList CustomerConsiderationDelegations => ChildLists["Customer.CustomerConsiderationDelegation"];

		public ChildList CustomerConsiderationRights => ChildLists["Customer.considerationRights"];

        public ProtocolTemplateOption ProtocolTemplateOption
		{
			get => _ProtocolTemplateOption;
			set => _ProtocolTemplateOption = value;
        }

        public bool OnlyAuctionsUnderMyResponsibility
		{
			get { return _OnlyAuctionsUnderMyResponsibility; }
			set { _OnlyAuctionsUnderMyResponsibility = value; }
		}

		public bool RegisteredOnOOC
		{
			get { return _RegisteredOnOOC; }
			set { _RegisteredOnOOC = value; }
		}

		public bool ProtocolDelayedPublicationEnable
		{
			get { return _ProtocolDelayedPublicationEnable; }
			set { _ProtocolDelayedPublicationEnable = value; }
		}

		public bool ShowUnansweredRequestsInReminder
		{
			get { return _ShowUnansweredRequestsInReminder; }
			set { _ShowUnansweredRequestsInReminder = value; }
		}

		public bool ShowContractPriceInGroupReductions
		{
			get { return _ShowContractPriceInGroupReductions; }
			set { _ShowContractPriceInGroupReductions = value; }
		}

		public bool IsProtocolPublicationDelegated(Customer customer) => true;

		/// <summary>The commission of the customer's delegation of consideration to the delegate; null without one.</summary>
		public Commission GetDelegateCommission(Customer delegateCustomer)
		{
			// The first delegation whose delegate has the same ID. A null delegate, or no match,
			// gives null.
			return CustomerConsiderationDelegations.OfType<CustomerConsiderationDelegation>()
				.Where(delegation => delegation.CustomerDelegate != null && delegateCustomer != null && delegation.CustomerDelegate.ID == delegateCustomer.ID)
				.Select(delegation => delegation.Commission).FirstOrDefault();
		}

		#endregion

        /// <summary>
        /// A thread-scoped override of the current customer and certificate. Scopes nest through
        /// the outer link, forming a stack per thread.
        /// </summary>
        public class CheckRolesMode : IDisposable
        {
            /// <summary>The scope open on this thread (the innermost one), or null.</summary>
            [ThreadStatic]
            private static CheckRolesMode current;

            /// <summary>
            /// The scope that was current when this one opened, restored by Dispose.
            /// </summary>
            private readonly CheckRolesMode outer;

            /// <summary>
            /// ThreadStatic, so a scope is seen only on the thread that opened it, not on work
            /// moved to other threads.
            /// </summary>
            internal static CheckRolesMode Current => current;

            public Customer Customer { [MethodImpl(MethodImplOptions.NoInlining)] get; }

            public CustomerDigitCertificate CustomerDigitCertificate { get; }

            /// <summary>
            /// Until Dispose, AsCustomer and AsCustomerDigitCertificate on this thread give this
            /// customer and certificate, so the role checks are made for them.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public CheckRolesMode(Customer customer, CustomerDigitCertificate customerDigitCertificate)
            {
                Customer = customer;
                CustomerDigitCertificate = customerDigitCertificate;
                // Remembers the enclosing scope before taking its place. Example: opening B inside
                // A gives B.outer = A.
                outer = current;
                current = this;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
            public void Dispose()
            {
                // Restores the outer scope only while this scope is innermost. A second Dispose,
                // or disposing a scope that is not innermost, leaves current unchanged.
                if (current == this)
                    current = outer;
            }
        }
    }
}
