/*
 * Provides named configuration parameters stored as Value rows, each holding an ID, a unique name
 * and separate typed slots for integer, string, text, bit, decimal and date-time data. Some
 * parameters are exposed as static properties that fetch the row by name through FetchByName on
 * every read and hand back the whole row, so the caller picks the typed slot; others return a
 * single typed value through helpers such as GetBitValue, GetIntValue, GetStringValue and
 * GetTimeSpanValue. The static constructor wraps a further set of parameters in private
 * CachedValue fields, pairing each with a loader method or lambda and a TimeSpan of one hour or
 * five minutes. Several loaders turn a "|"-separated string parameter into an array or list of
 * entries. Parameter names come from the nested partial ParameterName class.
 */
namespace Order.Common
{
    using System;
    using System.Collections.Generic;
    using System.Web;
    using ZENTANO.Common.Config;
    using ORM.Engine;
    using System.Runtime.CompilerServices;

    [Serializable]
    public partial class Value : BaseObject
    {
        #region Required public fields

        /// <summary>
        /// Идентификатор параметра
        /// </summary>
        public Int32 ID
        {
            // NoInlining keeps this accessor a real call that the JIT will not fold into its
            // callers; every property accessor in this class carries the same attribute, while the
            // private loader methods further down do not.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Уникальное имя параметра
        /// </summary>
        public String Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Integer value
        /// </summary>
        public Int32? IntValue
        {
            // IntValue is nullable, unlike BitValue, DecimalValue and DateTimeValue, which on a
            // freshly constructed instance hold false, 0 and DateTime.MinValue rather than an
            // "unset" marker.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// String value
        /// </summary>
        public String StringValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Text value
        /// </summary>
        public String TextValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Boolean value
        /// </summary>
        public Boolean BitValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Decimal value
        /// </summary>
        public Decimal DecimalValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// DateTime value
        /// </summary>
        public DateTime DateTimeValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public static PathsCollection AllBaseAttributes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// These row-returning properties give back the whole Value, so the caller chooses which
        /// slot to read, for example DecimalValue or BitValue; each access runs a new FetchByName,
        /// and a missing row comes back as null that the caller must check before touching a slot.
        /// </summary>
        public static Value Стоимость_оплаты_услуг
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FetchByName(ParameterName.Стоимость_оплаты_услуг);
            }
        }

        public static Value Стоимость_снятия_денег_белорусов_в_процентах
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FetchByName(ParameterName.Стоимость_снятия_денег_белорусов_в_процентах);
            }
        }

        public static Value ResendParticipantToSkrinOnRequisiteChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FetchByName(ParameterName.ResendParticipantToSkrinOnRequisiteChanged);
            }
        }

        public static Value TariffRefundMin_bel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FetchByName(ParameterName.TariffRefundMin_bel);
            }
        }

        public static Value TariffRefundMax_bel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FetchByName(ParameterName.TariffRefundMax_bel);
            }
        }

        public static Value NDS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FetchByName(ParameterName.NDS);
            }
        }


        public static Value SkrinEnterCustomerIdForUsingInArmOperation
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                return FetchByName(ParameterName.SkrinEnterCustomerIdForUsingInArmOperation);
            }
        }

        /// <summary>
        /// Returns the bit directly and asks GetBitValue again on every read, unlike the
        /// joint-display flags that the static constructor places in CachedValue fields.
        /// </summary>
        public static bool IsShowAutoTorg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetBitValue(ParameterName.IsShowAutoTorg);
            }
        }

        #endregion // Required public fields

        #region Constructors

        /// <summary>
        /// Статический конструктор для удтновлсенкия static-полей.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Value()
        {

            // The cached fields further down are declared without initializers, so this
            // constructor is the only place they receive their CachedValue instances; the runtime
            // runs it before any static member of Value is used. new TimeSpan(1, 0, 0) is one
            // hour, the span used for every entry here except the joint-display flags and lists.
            TemporaryDisablingTime = new CachedValue<TimeSpan>(LoadTemporaryDisablingTimeValue, new TimeSpan(1, 0, 0));

            FailedOperatorLogonAttemptMaxNumber = new CachedValue<Int32>(LoadFailedOperatorLogonAttemptMaxNumberValue, new TimeSpan(1, 0, 0));

            // The joint-display entries pass inline lambdas instead of named loader methods and
            // use a five-minute span, new TimeSpan(0, 5, 0).
            EnableJointDisplayContractForParticipant = new CachedValue<Boolean>(() => { return GetBitValue(ParameterName.EnableJointDisplayContractForParticipant); }, new TimeSpan(0, 5, 0));

            SupervisoryAuthorityUserId = new CachedValue<Int32>(LoadSupervisoryAuthorityUserIdValue, new TimeSpan(1, 0, 0));

            EnableJointDisplayProcedureForParticipant = new CachedValue<Boolean>(() => { return GetBitValue(ParameterName.EnableJointDisplayProcedureForParticipant); }, new TimeSpan(0, 5, 0));

            PasswordChangePeriodInDays = new CachedValue<Int32>(LoadPasswordChangePeriodInDaysValue, new TimeSpan(1, 0, 0));

            EnableJointDisplayProcedureForCustomer = new CachedValue<Boolean>(() => { return GetBitValue(ParameterName.EnableJointDisplayProcedureForCustomer); }, new TimeSpan(0, 5, 0));

            AdministratorExtraAccessControlForms = new CachedValue<String[]>(LoadAdministratorExtraAccessControlFormsKeyValue, new TimeSpan(1, 0, 0));

            EnableJointDisplayContractForCustomer = new CachedValue<Boolean>(() => { return GetBitValue(ParameterName.EnableJointDisplayContractForCustomer); }, new TimeSpan(0, 5, 0));

            // Splitting on "|" with RemoveEmptyEntries drops blanks: a stored "A1||B2|" yields
            // {"A1", "B2"}, and an empty string yields an empty array rather than one empty entry.
            EnableJointDisplayProcedureForCustomerRegNum = new CachedValue<String[]>(() => { return GetStringValue(ParameterName.EnableJointDisplayProcedureForCustomerRegNum).Split(new String[] { "|" }, StringSplitOptions.RemoveEmptyEntries); }, new TimeSpan(0, 5, 0));

            EnableJointDisplayContractForCustomerRegNum = new CachedValue<String[]>(() => { return GetStringValue(ParameterName.EnableJointDisplayContractForCustomerRegNum).Split(new String[] { "|" }, StringSplitOptions.RemoveEmptyEntries); }, new TimeSpan(0, 5, 0));


            EnableJointDisplayForLotParticipant = new CachedValue<bool>(() => { return GetBitValue(ParameterName.EnableJointDisplayForLotParticipant); }, new TimeSpan(0, 5, 0));

            // TimeSpan.FromMinutes(5) is the same five-minute span that the other joint-display
            // entries write as new TimeSpan(0, 5, 0).
            EnableJointDisplayClarificationForParticipant = new CachedValue<Boolean>(() => { return GetBitValue(ParameterName.EnableJointDisplayClarificationForParticipant); }, TimeSpan.FromMinutes(5));

            EnableJointDisplayClarificationForCustomer = new CachedValue<Boolean>(() => { return GetBitValue(ParameterName.EnableJointDisplayClarificationForCustomer); }, TimeSpan.FromMinutes(5));

            TradeServiceMaxDownTime = new CachedValue<TimeSpan>(LoadTradeServiceMaxDownTimeValue, new TimeSpan(1, 0, 0));

            OperatorExtraAccessControlForms = new CachedValue<String[]>(LoadOperatorExtraAccessControlFormsKeyValue, new TimeSpan(1, 0, 0));

            FailedLogonAttemptNumberCaptchaCheck = new CachedValue<Int32>(LoadFailedLogonAttemptNumberCaptchaCheckValue, new TimeSpan(1, 0, 0));

            RecaptchaPublicKey = new CachedValue<String>(LoadRecaptchaPublicKeyValue, new TimeSpan(1, 0, 0));

            RecaptchaPrivateKey = new CachedValue<String>(LoadRecaptchaPrivateKeyValue, new TimeSpan(1, 0, 0));

            // None of these loaders reads another cached field, so the order of the assignments in
            // this constructor carries no dependency.
            TradeServiceMaxDataBaseProblemsTime = new CachedValue<TimeSpan>(LoadTradeServiceMaxDataBaseProblemsTimeValue, new TimeSpan(1, 0, 0));
        }

        /// <summary>
        /// Получение строки параметра по его имени
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Value FetchByName(String name)
        {
            // null, если строки с таким именем нет.
            return LoadObject<Value>("Name", name);
        }

        public static partial class ParameterName
        {
        }

        #endregion // Constructors

        #region Public static cached values propetties

        /// <summary>
        /// Количество дней, спсутсвие которых регистрации учетной записи, 
        /// вызывает переход на страницу с предложением сменить пароль.
        /// </summary>
        static CachedValue<Int32> PasswordChangePeriodInDays;

        /// <summary>
        /// Runs only through the delegate handed to CachedValue in the static constructor; nothing
        /// in this file calls it directly.
        /// </summary>
        private static int LoadPasswordChangePeriodInDaysValue() { return GetIntValue(ParameterName.PasswordChangePeriodInDays); }

        /// <summary>
        /// Максимальное количество неудачных попыток авторизации в системе для оператора.
        /// </summary>
        static CachedValue<Int32> FailedOperatorLogonAttemptMaxNumber; 

        /// <summary>
        /// Cached for an hour. A change to the stored limit is seen only after the hour ends.
        /// </summary>
        private static int LoadFailedOperatorLogonAttemptMaxNumberValue() { return GetIntValue(ParameterName.FailedOperatorLogonAttemptMaxNumber); }

        /// <summary>
        /// Временной интервал блокировки пользовательской учетной записи в случае достижения максимального 
        /// количества неудачных попыток авторизации.
        /// </summary>
        static CachedValue<TimeSpan> TemporaryDisablingTime;

        /// <summary>
        /// The conversion to TimeSpan is left to GetTimeSpanValue; the result is held with a
        /// one-hour span like the other login limits.
        /// </summary>
        static TimeSpan LoadTemporaryDisablingTimeValue() { return GetTimeSpanValue(ParameterName.TemporaryDisablingTime); }

        /// <summary>
        /// Cколько попыток не авторизаций пользователя для отображения проверки captcha
        /// </summary>
        static CachedValue<Int32> FailedLogonAttemptNumberCaptchaCheck;

        /// <summary>
        /// Pairs with the captcha threshold field above and is registered in the static constructor
        /// with a one-hour span.
        /// </summary>
        private static int LoadFailedLogonAttemptNumberCaptchaCheckValue() { return GetIntValue(ParameterName.FailedLogonAttemptNumberCaptchaCheck); }


        /// <summary>
        /// Both reCAPTCHA keys are plain string parameters read through GetStringValue and
        /// registered in the static constructor with a one-hour span.
        /// </summary>
        static CachedValue<String> RecaptchaPublicKey;

        private static String LoadRecaptchaPublicKeyValue() { return GetStringValue(ParameterName.RecaptchaPublicKey); }

        static CachedValue<String> RecaptchaPrivateKey;

        /// <summary>
        /// The private key is kept apart from the public key so each can be cached and read on its
        /// own.
        /// </summary>
        private static String LoadRecaptchaPrivateKeyValue() { return GetStringValue(ParameterName.RecaptchaPrivateKey); }

        /// <summary>
        /// Because a new List is returned each time, a caller may add or remove entries without
        /// affecting any other caller; unlike the access-control arrays, this parameter is not held
        /// in a CachedValue.
        /// </summary>
        public static List<String> ListSendWinnerForRegionRF
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { 
                // Названия регионов через "|"; список строится заново при каждом чтении.
                return new List<String>(GetStringValue(ParameterName.ListSendWinnerForRegionRF).Split(new String[] { "|" }, StringSplitOptions.RemoveEmptyEntries)); 
            }
        } 
       
        #region access control

        /// <summary>
        /// These access-control fields, like every CachedValue field in this class, have no access
        /// modifier and are therefore private, reachable only from declarations of this partial
        /// class.
        /// </summary>
        static CachedValue<String[]> AdministratorExtraAccessControlForms;

        /// <summary>
        /// Uses the same "|" split with empty entries removed as the joint-display
        /// registration-number lists, so "F1|F2" gives two form entries and an empty parameter
        /// gives none.
        /// </summary>
        private static String[] LoadAdministratorExtraAccessControlFormsKeyValue() { return GetStringValue(ParameterName.AdministratorExtraAccessControlForms).Split(new String[] { "|" }, StringSplitOptions.RemoveEmptyEntries); }

        static CachedValue<String[]> OperatorExtraAccessControlForms;

        private static String[] LoadOperatorExtraAccessControlFormsKeyValue() { return GetStringValue(ParameterName.OperatorExtraAccessControlForms).Split(new String[] { "|" }, StringSplitOptions.RemoveEmptyEntries); }

        #endregion access control


        #region Функциональность по проверке работоспособности торгового сервиса.

        /// <summary>
        /// The three trade-service status properties return whole rows and run a new FetchByName on
        /// each access, while the two TimeSpan limits below are held in CachedValue fields with a
        /// one-hour span.
        /// </summary>
        public static Value TradeServiceLastAccessToDataBaseDateTime 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { 
                return FetchByName(ParameterName.TradeServiceLastAccessToDataBaseDateTime);
            }
        }
        /// <summary>
        /// Дата и время последней торговой операции
        /// </summary>
        public static Value TradeServiceLastTradeDateTime 
        {
            // Returns the row rather than a DateTime, so the caller reads the timestamp from the
            // slot it needs and must handle a null result when the row is absent.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { 
                return FetchByName(ParameterName.TradeServiceLastTradeDateTime);
            }
        }

        public static Value TradeServiceTradePausedFromUser 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { 
                return FetchByName(ParameterName.TradeServiceTradePausedFromUser);
            }
        }


        /// <summary>
        /// The loader is declared ahead of its field; declaration order does not matter here
        /// because the static constructor assigns the field explicitly.
        /// </summary>
        static TimeSpan LoadTradeServiceMaxDownTimeValue() { return GetTimeSpanValue(ParameterName.TradeServiceMaxDownTime); }

        static CachedValue<TimeSpan> TradeServiceMaxDownTime;


        /// <summary>
        /// Same pattern as the maximum downtime limit: GetTimeSpanValue supplies the value and the
        /// static constructor registers it with a one-hour span.
        /// </summary>
        static TimeSpan LoadTradeServiceMaxDataBaseProblemsTimeValue() { return GetTimeSpanValue(ParameterName.TradeServiceMaxDataBaseProblemsTime); }

        static CachedValue<TimeSpan> TradeServiceMaxDataBaseProblemsTime;

        #endregion 


        #region Параметры для совместного отображения документов Участника и Заказчика

        /// <summary>
        /// Показывать протокол Участнику
        /// </summary>
        static CachedValue<Boolean> EnableJointDisplayProcedureForParticipant;

        /// <summary>
        /// Показывать проект договора Участнику
        /// </summary>
        static CachedValue<Boolean> EnableJointDisplayContractForParticipant;

        /// <summary>
        /// Показывать протокол Заказчику
        /// </summary>
        static CachedValue<Boolean> EnableJointDisplayProcedureForCustomer;

        /// <summary>
        /// Показывать проект договора Заказчику
        /// </summary>
        static CachedValue<Boolean> EnableJointDisplayContractForCustomer;
        /// <summary>
        /// Показывать протокол или проект договора - Заказчику в зависимости от регномера Заказчика
        /// </summary>
        static CachedValue<String[]> EnableJointDisplayProcedureForCustomerRegNum;
        /// <summary>
        /// Показывать протокол или проект договора - Заказчику в зависимости от регномера Заказчика
        /// </summary>
        static CachedValue<String[]> EnableJointDisplayContractForCustomerRegNum;


        /// <summary>
        /// Показывать совместные документы Участника для Участника по конкретному лоту
        /// </summary>
        static CachedValue<bool> EnableJointDisplayForLotParticipant;

        /// <summary>
        /// Показывать разъяснения Участника
        /// </summary>
        static CachedValue<Boolean> EnableJointDisplayClarificationForParticipant ;

        /// <summary>
        /// Показывать разъяснения Заказчику
        /// </summary>
        static CachedValue<Boolean> EnableJointDisplayClarificationForCustomer ;

        #endregion 

        #region операция "ПодтвердитьПравоПривести"

        /// <summary>
        /// параметр включения операция "ПодтвердитьПравоПривести"
        /// </summary>
        public static DateTime ProtocolChangeByCustomerStartDate
        {
            // Unlike the other row-returning properties, this one unwraps the row itself, so the
            // parameter row must exist: a null from FetchByName makes the DateTimeValue access
            // throw NullReferenceException.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Nothing is cached here; every read of the start date performs a fresh
                // FetchByName.
                return FetchByName(ParameterName.ProtocolChangeByCustomerStartDate).DateTimeValue;
            }
        }

        #endregion // операция "ПодтвердитьПравоПривести"

        #region DepOsit
        /// <summary>
        /// Filled through LoadSupervisoryAuthorityUserIdValue, which the static constructor
        /// registers with a one-hour span.
        /// </summary>
        static CachedValue<Int32> SupervisoryAuthorityUserId;

        /// <summary>
        /// Cached for an hour. 0 (no stored value) is not a valid identity ID, so callers should
        /// treat it as "no user".
        /// </summary>
        private static Int32 LoadSupervisoryAuthorityUserIdValue() { return GetIntValue(ParameterName.SupervisoryAuthorityUserId); }
        #endregion // DepOsit

        #endregion // Public static cached values propetties

    }
}
