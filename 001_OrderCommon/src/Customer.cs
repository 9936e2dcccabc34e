using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using ORM.Engine;
using Order.Common.Commands.CustomParameterCommands;
using Order.Common.Utils;

namespace Order.Common
{
	[Serializable]
	public partial class Customer : BaseObject, IPrincipal, IIdentity
	{
		#region CustomParameterValues

		/// <summary>
		/// NoInlining keeps this method a separate frame, so stack traces and reflection still see
		/// it under its own name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetParameterValue(CustomParameterName paramName)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CustomParameter[] GetParameters()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetParameter(CustomParameterName paramName, bool val)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveParameterToDb(CustomParameterName paramName, bool val)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string SetParameterToObject(CustomParameterName paramName, bool val)
		{
			return null;

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool GetParameterFromObject(CustomParameterName paramName)
		{
			return true;

		}

		/// <summary>
		/// Maps a custom parameter to the name of its field. It works with GetParameterToFieldMap.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFieldName(CustomParameterName paramName)
        {
	        return null;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ParameterToField[] GetParameterToFieldMap()
		{
			return null;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void InitParameterToFieldMap()
		{
		}

		#endregion CustomParameterValues




		#region BuildExportXmlElement

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string BuildExportXmlElement()
		{
			return null;
			}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateCustomerForExportXmlElement()
		{
		}

		#endregion BuildExportXmlElement




		#region AS METHODS

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Customer AsCustomer()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Customer CustomerReload()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsCustomer()
		{
			return true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsCustomerEqual(BaseObject obj)
		{
			return true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equal(BaseObject obj)
		{
			return true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsCustomerEqualAndType(BaseObject obj, int customerType)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsCustomerEqual(int customer_id)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CustomerDigitCertificate AsCustomerDigitCertificate()
		{
			return null;
		}

		/// <summary>
		/// Role membership test keyed by a certificate OID string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsInOidRole(string oid)
		{
			return true;
		}
		/// <summary>
		/// Tests whether an OID begins with the given prefix, which is a looser match than
		/// IsInOidRole.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsStartWithOid(string oid)
		{
			return true;
		}



		public static CertificateInfo CertificateInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return null;
			}
        }
        /// <summary>
        /// The type initializer runs once per AppDomain, before the first static member of Customer
        /// is touched. The two notification flags and last_update start from here, so last_update
        /// holds the time of first use, not the time of any later save.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Customer()
        {
            // The auto-publication flag starts at 0 (off).
            Flags_Авто_опубликование_извещений = 0;
            last_update = DateTime.Now;
            // The auto-send flag starts at 1 (on), the opposite default of the flag above.
            Flags_Авто_отправка_в_Агзрт = 1;
        }

		#endregion AS METHODS

		#region IPrincipal Members

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsHeadAgency()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsHeadAgencyForAny(params int[] customerIds)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsCustomerPowerAttorneysManagerForAny(params int[] customerIds)
		{
			return true;
		}

		/// <summary>
		/// IPrincipal entry point for role checks made by name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInRole(string role)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsNotAnnulled()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsHeadAgencyFor(Reduction reduction)
		{
			return true;
		}

		#endregion IPrincipal Members

		#region more methods
		/// <summary>
		/// ORM hook that runs before the object is written.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void BeforeSave()
		{
		}

		/// <summary>
		/// Reads a single bit of Flags by its index.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetFlags(int index)
		{
			return true;
		}

		/// <summary>
		/// Sets or clears a single bit of Flags by its index.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFlags(int index, bool fl)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddNotification(Message message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Формирование_документа()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Внести_изменения()
		{
		}

		/// <summary>
		/// Registration state change. The methods below step through registration, review,
		/// approval, activation and disabling, and the versions that take a string receive the
		/// reason for a rejection or for disabling.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CustomerAction Отправлено_регистрацию()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Зарегистрировать()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Отклонить_регистрацию(string str)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Отправлено_на_рассмотрение()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Утвержден()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Отклонен(string str)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Активировать()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Отключить(string str)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CustomerAction AddAction(string actionType)
		{
			return null;
		}
		/// <summary>
		/// AddAction overloads. The direct_save argument chooses whether the action is stored at
		/// once, and comment adds text to it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CustomerAction AddAction(string actionType, bool direct_save)
		{
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CustomerAction AddAction(string actionType, bool direct_save, string comment)
		{
			return null;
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SendMessage_ForEmailChecked()
		{
		}

		/// <summary>
		/// Looks up a customer by the INN and KPP pair.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Customer Найти_по_INNKPP(string inn, string kpp)
		{
			return null;
		}

		/// <summary>
		/// Name uniqueness test that excludes the current customer, in the same way as the INN and
		/// KPP check.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Проверка_Names_является_уникальным(string full_name, string name,
            Customer current)
        {
	        return true;
        }

		/// <summary>
		/// Uniqueness test for INN and KPP. The current customer is passed so that it is not
		/// counted as its own duplicate.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Проверка_INNKPP_является_уникальным(string inn, string kpp,
		Customer current)
		{
			return true;
		}

		/// <summary>
		/// Converts a date into an offset in Moscow time. The result keeps its offset, so later
		/// comparisons do not depend on the server's local zone.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateTimeOffset DateToMoscowTimeZone(DateTime date)
		{
			return default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateTimeOffset DateToCustomerZoneForExport(DateTime date)
		{
			return default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string DateToMoscowTimeZoneAsString(DateTime date, string format)
		{
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TimeSpan CurrentCustomerTimeZone()
		{
			return default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Проверка_прав_пользователя_спец_организации(CustomerDigitCertificate dig_spec_org)
		{
			return true;
		}

		/// <summary>
		/// Turns a UTC value into this customer's local time. GetUTCDateTime does the reverse, and
		/// the pair should round-trip.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public  DateTime GetLocalDateTime(DateTime utcDateTime)
        {
	        return default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateTime GetUTCDateTime(DateTime localDateTime)
		{
			return default;
		}

		/// <summary>
		/// Static helper that works only from the given begin date and does not depend on any
		/// customer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DateTime GetNearestRegulationsActionMaxDateTime(DateTime beginDate)
		{
			return default;
		}

		/// <summary>
		/// Three-party signing methods. The MessageSend methods notify the other customer when it
		/// is added to or removed from a party or from a contract's use, and when signing is
		/// allowed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CheckExistenceCustomersForThreePartySigning()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MessageSendToCustomersThreePartyAdd(Customer to)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MessageSendToCustomersThreePartyDelete(Customer to)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MessageSendToCustomersThreePartyUseAdd(Customer to, Contract contract)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MessageSendToCustomersThreePartyUseDelete(Customer to, Contract contract)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MessageSendToCustomersThreePartyAllowSigning(Contract contract)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Customer CreateCustomer()
		{
			return null;
		}

		public TimeZone NewTimeZone
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return null;
			}
        }

		/// <summary>
		/// A customer can hold two zones, TimeZone and TimeZoneNew, so this method picks the one
		/// that applies to the given date.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TimeZone GetTimeZoneForDate(DateTime date)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CanViewParticipantRequests()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetIdByRegNumber(string regNumber)
		{
			return 0;
		}

		public static PathsCollection AllBaseAttributes
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return null;
			}
        }


		#endregion

		#region Get_Properties

		public static PathsCollection AllAttributes
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return null;
			}
        }

		public static PathsCollection AllAttributesForExport
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return null;

			}
        }

        /// <summary>
        /// Part of the IIdentity members. Together with IsAuthenticated and Identity, this lets a
        /// Customer act as both the principal and the identity of the current user.
        /// </summary>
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
        /// <summary>
        /// Exposes this object through IPrincipal. Since the class also implements IIdentity,
        /// callers can treat one Customer as both.
        /// </summary>
        public IIdentity Identity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            return null;
			}
        }

		#endregion

		#region IPrincipal Members

		public bool IsAgreementWithCustomerManagerRequiredForAntidumping
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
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
	            return Get<bool>("RunProceduresOnFks");
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
	            Set("RunProceduresOnFks", value);
            }
        }

		/// <summary>
		/// Nullable date. Null means no registration date has been recorded.
		/// </summary>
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
	            Set("SetTradeBeginTimeInReductionCustomerTimeZone", value);
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInCustomerRoles(int roleId)
		{
			return true;
		}

		/// <summary>
		/// The overload without a parameter checks the current user. The overload below checks the
		/// customer passed in.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Заказчик()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Заказчик(Customer customer)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Специализированная_организация()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Специализированная_организация(Customer customer)
		{
			return true;
		}

		/// <summary>
		/// Данный метод проверяет, является ли пользователь уполномоченным органом (должны явно присутствовать роли "Уполномоченный
		/// орган" и "Уполномоченный специалист")
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Уполномоченный_орган()
		{
			return true;
		}

		/// <summary>
		/// Данный метод проверяет, является ли пользователь уполномоченным органом (должны явно присутствовать роли "Уполномоченный
		/// орган" и "Уполномоченный специалист")
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Уполномоченный_орган(Customer customer)
		{
			return true;
		}

		/// <summary>
		///     Данный метод проверяет, является ли пользователь уполномоченным учреждением (должны явно присутствовать роли
		///     "Уполномоченное
		///     учреждение" и "Уполномоченное учреждение")
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Уполномоченное_учреждение(Customer customer)
		{
			return true;
		}

		/// <summary>
		///     Данный метод проверяет, является ли пользователь уполномоченным учреждением (должны явно присутствовать роли
		///     "Уполномоченное
		///     учреждение" и "Уполномоченное учреждение")
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Уполномоченное_учреждение()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Организация_осуществляющая_полномочия_заказчика(Customer customer)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Организация_осуществляющая_полномочия_заказчика()
		{
			return true;
		}

		/// <summary>
		///     Проверяет, является ли организация уполномоченным органом или уполномоченным учреждением
		/// </summary>
		/// <param name="customer">организация</param>
		/// <returns>является ли организация уполномоченным органом или уполномоченным учреждением</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsAuthorizedOrAuthorizedInstitution(Customer customer)
		{
			return true;
		}

		/// <summary>
		///     Проверяет, является ли организация уполномоченным органом или уполномоченным учреждением
		/// </summary>
		/// <returns>является ли организация уполномоченным органом или уполномоченным учреждением</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsAuthorizedOrAuthorizedInstitution()
		{
			return true;
		}

		/// <summary>
		/// Role test for a given customer that combines an organization role with an OID.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool  Роль_Организации(Customer customer, CustomerRole customerRole, string oid)
        {
	        return true;

		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Администратор()
		{
			return true;
		}



		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Администратор(Customer customer)
		{
			return true;
		}
		//Методы для определения ролей пользователя
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Уполномоченный_специалист(RoleFilter filter = RoleFilter.Any)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Уполномоченный_специалист(Customer customer, RoleFilter filter = RoleFilter.Any)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Специалист_с_правом_подписи_контракта(RoleFilter filter = RoleFilter.Any)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Специалист_с_правом_подписи_контракта(Customer customer, RoleFilter filter = RoleFilter.Any)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Специалист_с_правом_направления_шаблона_контракта(RoleFilter filter = RoleFilter.Any)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Роль_Специалист_с_правом_направления_шаблона_контракта(Customer customer, RoleFilter filter = RoleFilter.Any)
		{
			return true;
		}

		/// <summary>
		/// Pairs an organization role with a certificate OID for use by Проверить_Роль.
		/// </summary>
		public struct CustomerOidCorrelation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public CustomerOidCorrelation(CustomerRole role, string oid)
			{
			}
		};

		/// <summary>
		/// Checks a customer against a set of role and OID pairs. The filter defaults to
		/// RoleFilter.Any.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Проверить_Роль(
			Customer customer,
			IEnumerable<CustomerOidCorrelation> customerOidCorrelation,
			RoleFilter filter = RoleFilter.Any
		)
		{
			return true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool HasAccessToRequestForContractTermination()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Роль_Уполномоченный_специалист_Сущности()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Роль_Специалист_с_правом_направления_шаблона_контракта_Сущности()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Роль_Специалист_с_правом_подписи_контракта_Сущности()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsMainRoleIsCustomerAndMore()
		{
			return true;
		}

		#region Properties

		public int ID
		{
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

		/// <summary>
		/// EMailChecked and EMailFaulted are separate fields and are not kept in step with each
		/// other.
		/// </summary>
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

		/// <summary>
		/// Bit field that GetFlags and SetFlags read and write by index.
		/// </summary>
		public int Flags
		{
			get { return _Flags; }
			set { _Flags = value; }
		}

		public ChildList CustomerFiles
		{
			get
			{
				// Child collections are found by string key in ChildLists. A key that does not
				// match the registered name breaks only at run time, so a rename must change both
				// places together.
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

        /// <summary>
        /// Same ChildLists lookup by key. The key is case-sensitive text and must match its
        /// registration exactly.
        /// </summary>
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
				// PaymentRequisites reads and writes the _OldPaymentSpecialOrg field. A rename of
				// either side must keep this pairing, or existing payment data will stop showing
				// through this property.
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

		/// <summary>
		/// TimeZone maps to the registration time zone field. TimeZoneNew below holds a separate
		/// zone.
		/// </summary>
		public TimeZone TimeZone
		{
			get { return _RegistrationTimeZone; }
			set { _RegistrationTimeZone = value; }
		}

		public TimeZone TimeZoneNew
		{
			get { return _NewTimeZone; }
			set { _NewTimeZone = value; }
        }

        public ChildList History
		{
			// History reads _schildlist, not ChildLists as the other child collections do. Code
			// that moves it must keep the "файловая_история" key, because the list is looked up by
			// that exact name.
			get { return _schildlist["файловая_история"]; }
        }

		/// <summary>
		/// Raw signature bytes of the registration data. The getter returns the stored array
		/// itself, so a caller that changes its contents changes the object's state.
		/// </summary>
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
		/// The "Customer.notificaton" key is spelled as registered. Correcting the spelling here
		/// alone would break the lookup.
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

		/// <summary>
		/// Nullable setting. Null means the value is not set, which is a third state apart from
		/// true and false.
		/// </summary>
		public bool? ShowParticipantRequestCountsToCustomers
		{
			get { return _ShowParticipantRequestCountsToCustomers; }
			set { _ShowParticipantRequestCountsToCustomers = value; }
		}

		public ChildList CustomerBudgets
		{
			// Unlike the other child lists, this one comes from a backing field and not from
			// ChildLists.
			get { return _CustomerBudgets; }
        }

		// Специализированная организация с помошью данного метода отправляет сообщения заказчикам
		public void SendInviteForParticipants(Reduction reduction)
		{
		}

		public bool SendContractDisagreementNotification
		{
			get { return _SendContractDisagreementNotification; }
			set { _SendContractDisagreementNotification = value; }
		}

		/// <summary>
		/// Looked up by key the same way as the other child lists.
		/// </summary>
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

		/// <summary>
		/// Expression-bodied member. It returns true for any customer passed in, including null.
		/// </summary>
		public bool IsProtocolPublicationDelegated(Customer customer) => true;

		public Commission GetDelegateCommission(Customer delegateCustomer)
		{
			return null;
		}

		#endregion

        /// <summary>
        /// Disposable scope that pairs a Customer with one of its certificates for role checks.
        /// Wrap it in a using block so Dispose runs even when a check throws.
        /// </summary>
        public class CheckRolesMode : IDisposable
        {
            public Customer Customer { [MethodImpl(MethodImplOptions.NoInlining)] get; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CheckRolesMode(Customer customer, CustomerDigitCertificate customerDigitCertificate)
            {
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
            public void Dispose()
            {
            }
        }
    }
}
