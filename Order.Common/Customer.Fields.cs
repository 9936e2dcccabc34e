/*
 * Holds Customer's stored backing fields, two static flag values, the custom parameters' field map
 * and a lazily built lookup of the customer's child lists. A child list is found by key. A key
 * registered in the typed table is loaded as a list of its registered child type. Any other key
 * falls back to the untyped lookup by the list's name.
 */
using System;
using System.Collections.Generic;
using ORM.Engine;

namespace Order.Common
{
	// The stored fields behind Customer's properties, its static notification flags and its
	// child lists looked up by key.
	public partial class Customer
	{
		/// <summary>
		/// These flags are static, so every Customer instance shares one value rather than keeping
		/// its own.
		/// </summary>
		private static int Flags_Авто_опубликование_извещений;
		private static int Flags_Авто_отправка_в_Агзрт;

		/// <summary>The custom parameters' fields (InitParameterToFieldMap fills it on first use).</summary>
		private static Utils.ParameterToField[] parameterToFieldMap;

		private int _ID;
		private string _Guid;
		private string _RegNum;
		private CommonState _RegistrationState;
		private DateTime _RegistrationDate;
		private DateTime _LastChangeDate;
		private string _Name;
		private string _FullName;
		private string _OGRN;
		private string _INN;
		private string _KPP;
		private string _OKPO;
		private string _OKOPF;
		private string _HeadAgencyRegNum;
		private string _HeadAgencyFullName;
		private string _EMail;
		private bool _EMailChecked;
		private bool _EMailFaulted;
		private string _Phone;
		private string _FAX;
		private string _Manager;
		private string _Post;
		private bool _Active;
		private bool _ActualOnOOC;
		private Customer _Parent;
		private int _Flags;
		private int _Agzrt_ID;
		private CustomerRole _customer_role;
		private CustomerLevel _CustomerLevel;
		private CustomerType _CustomerType;
		private string _IdentificationNumber;
		private string _IdentificationNumber2;
		private string _Link;
		private string _ContactPerson;
		private string _AdditionalContacts;
		private PaymentRequisites _OldPaymentSpecialOrg;
		private PaymentRequisites _PaymentRequisites2;
		private Address _RegistrationAddress;
		private TimeZone _RegistrationTimeZone;
		private TimeZone _NewTimeZone;
		private byte[] _Signature;
		private CommonState _QueryState;
		private CustomerDigitCertificate _QueryCustomer;
		private CustomerFlags _customer_flags;
		private CustomerAgent _CustomerAgent;
		private bool _ShowParticipantRequestsToCustomers;
		private bool _DuplicateNotificationsToContactPersons;
		private bool _ShowRequiredActionByCustomerContracts;
		private bool _ProductionCountryInfoRequired;
		private bool _SendRequestForClarificationNotificationToCustomers;
		private ProcurementDocuments _ProcurementDocuments;
		private bool _NotifyResponsiblePersonOnReductionEvents;
		private bool? _ShowParticipantRequestCountsToCustomers;
		private bool _SendContractDisagreementNotification;
		private ProtocolTemplateOption _ProtocolTemplateOption;
		private bool _OnlyAuctionsUnderMyResponsibility;
		private bool _RegisteredOnOOC;
		private bool _ProtocolDelayedPublicationEnable;
		private bool _ShowUnansweredRequestsInReminder;
		private bool _ShowContractPriceInGroupReductions;

		/// <summary>
		/// Because this field is not serialized, it is null after deserialization; ChildLists then
		/// rebuilds it on first access.
		/// </summary>
		[NonSerialized]
		private CustomerChildLists _childLists;

		/// <summary>The customer's child lists by their registered key ("Customer.customerfile" ...).</summary>
		private CustomerChildLists ChildLists => _childLists ?? (_childLists = new CustomerChildLists(this));

		/// <summary>The file history ("файловая_история") and other lists kept apart from ChildLists.</summary>
		private CustomerChildLists _schildlist => ChildLists;

		/// <summary>
		/// No list is cached here: each read calls GetChildList with this key again.
		/// </summary>
		private ChildList _CustomerBudgets => GetChildList<CustomerBudgets>("Customer.CustomerBudgets");

		/// <summary>
		/// Child lists by key. A key names the child's back-reference before the dot; the child type
		/// is the one registered for the key, else the list is found by its name.
		/// </summary>
		private sealed class CustomerChildLists
		{
			/// <summary>
			/// The table is static and shared by all customers. Its default string comparer is
			/// case-sensitive, so "customer.customerfile" misses and takes the untyped path.
			/// "Customer.changesfile" ignores its own key and loads the list stored under
			/// "Changes.changesfile".
			/// </summary>
			private static readonly Dictionary<string, Func<Customer, string, ChildList>> Typed = new Dictionary<string, Func<Customer, string, ChildList>>
			{
				{ "Customer.customerfile", (c, key) => c.GetChildList<CustomerFile>(key) },
				{ "Customer.changesfile", (c, key) => c.GetChildList<CustomerFile>("Changes.changesfile") },
				{ "Customer.certificate", (c, key) => c.GetChildList<CustomerDigitCertificate>(key) },
				{ "Customer.organizationRole", (c, key) => c.GetChildList<CustomerOrganizationRole>(key) },
				{ "Customer.customerPaymentRequisites", (c, key) => c.GetChildList<CustomerPaymentRequisite>(key) },
				{ "Customer.CustomerConsiderationDelegation", (c, key) => c.GetChildList<CustomerConsiderationDelegation>(key) },
			};

			/// <summary>
			/// Every lookup runs against this customer, so one instance serves only the customer
			/// that created it.
			/// </summary>
			private readonly Customer _owner;

			public CustomerChildLists(Customer owner)
			{
				_owner = owner;
			}

			public ChildList this[string key]
			{
				get
				{
					Func<Customer, string, ChildList> typed;
					// A registered key calls its typed factory with the same key. An unregistered
					// key goes straight to the owner's untyped GetChildList, so an unknown key
					// never fails in the dictionary itself. For example, "Customer.certificate"
					// yields CustomerDigitCertificate children, while "Customer.other" is looked
					// up by name.
					return Typed.TryGetValue(key, out typed) ? typed(_owner, key) : _owner.GetChildList(key);
				}
			}
		}
	}
}
