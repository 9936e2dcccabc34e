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
                // This returns null, so a caller that iterates the result without a null check
                // will throw.
                return null;
            }
        }

        public static Value Стоимость_оплаты_услуг
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                // Each read builds a new, unsaved Value, so two reads never return the same
                // instance.
                return new Value();
            }
        }

        public static Value Стоимость_снятия_денег_белорусов_в_процентах
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return new Value();
            }
        }

        public static Value ResendParticipantToSkrinOnRequisiteChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return new Value();
            }
        }

        public static Value TariffRefundMin_bel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return new Value();
            }
        }

        public static Value TariffRefundMax_bel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return new Value();
            }
        }

        public static Value NDS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return new Value();
            }
        }


        public static Value SkrinEnterCustomerIdForUsingInArmOperation
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {

                return new Value();
            }
        }

        public static bool IsShowAutoTorg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                // Always false here, whatever is stored.
                return default(bool); 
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

            // Static fields are assigned in the static constructor, so each CachedValue exists
            // before any member of Value is first used. The loader delegates are only stored here;
            // this step reads no setting.
            TemporaryDisablingTime = new CachedValue<TimeSpan>(LoadTemporaryDisablingTimeValue, new TimeSpan(1, 0, 0));

            FailedOperatorLogonAttemptMaxNumber = new CachedValue<Int32>(LoadFailedOperatorLogonAttemptMaxNumberValue, new TimeSpan(1, 0, 0));

            // Display switches use a 5-minute lifetime, so a changed switch reaches users within
            // about five minutes. Login limits, captcha keys, access forms, trade service timeouts
            // and the supervisory user use a 1-hour lifetime.
            EnableJointDisplayContractForParticipant = new CachedValue<Boolean>(() => { return GetBitValue(ParameterName.EnableJointDisplayContractForParticipant); }, new TimeSpan(0, 5, 0));

            SupervisoryAuthorityUserId = new CachedValue<Int32>(LoadSupervisoryAuthorityUserIdValue, new TimeSpan(1, 0, 0));

            EnableJointDisplayProcedureForParticipant = new CachedValue<Boolean>(() => { return GetBitValue(ParameterName.EnableJointDisplayProcedureForParticipant); }, new TimeSpan(0, 5, 0));

            PasswordChangePeriodInDays = new CachedValue<Int32>(LoadPasswordChangePeriodInDaysValue, new TimeSpan(1, 0, 0));

            EnableJointDisplayProcedureForCustomer = new CachedValue<Boolean>(() => { return GetBitValue(ParameterName.EnableJointDisplayProcedureForCustomer); }, new TimeSpan(0, 5, 0));

            AdministratorExtraAccessControlForms = new CachedValue<String[]>(LoadAdministratorExtraAccessControlFormsKeyValue, new TimeSpan(1, 0, 0));

            EnableJointDisplayContractForCustomer = new CachedValue<Boolean>(() => { return GetBitValue(ParameterName.EnableJointDisplayContractForCustomer); }, new TimeSpan(0, 5, 0));

            // The stored string is split on "|" and empty pieces are dropped. For example, "A||B|"
            // gives ["A", "B"], and an empty string gives an empty array. A null string would
            // throw inside the loader.
            EnableJointDisplayProcedureForCustomerRegNum = new CachedValue<String[]>(() => { return GetStringValue(ParameterName.EnableJointDisplayProcedureForCustomerRegNum).Split(new String[] { "|" }, StringSplitOptions.RemoveEmptyEntries); }, new TimeSpan(0, 5, 0));

            // Same parsing as the procedure list: registration numbers are separated by "|", and
            // separators that are repeated or at the end give no empty entries.
            EnableJointDisplayContractForCustomerRegNum = new CachedValue<String[]>(() => { return GetStringValue(ParameterName.EnableJointDisplayContractForCustomerRegNum).Split(new String[] { "|" }, StringSplitOptions.RemoveEmptyEntries); }, new TimeSpan(0, 5, 0));


            EnableJointDisplayForLotParticipant = new CachedValue<bool>(() => { return GetBitValue(ParameterName.EnableJointDisplayForLotParticipant); }, new TimeSpan(0, 5, 0));

            // TimeSpan.FromMinutes(5) is the same lifetime as new TimeSpan(0, 5, 0) used for the
            // other display switches.
            EnableJointDisplayClarificationForParticipant = new CachedValue<Boolean>(() => { return GetBitValue(ParameterName.EnableJointDisplayClarificationForParticipant); }, TimeSpan.FromMinutes(5));

            EnableJointDisplayClarificationForCustomer = new CachedValue<Boolean>(() => { return GetBitValue(ParameterName.EnableJointDisplayClarificationForCustomer); }, TimeSpan.FromMinutes(5));

            TradeServiceMaxDownTime = new CachedValue<TimeSpan>(LoadTradeServiceMaxDownTimeValue, new TimeSpan(1, 0, 0));

            OperatorExtraAccessControlForms = new CachedValue<String[]>(LoadOperatorExtraAccessControlFormsKeyValue, new TimeSpan(1, 0, 0));

            FailedLogonAttemptNumberCaptchaCheck = new CachedValue<Int32>(LoadFailedLogonAttemptNumberCaptchaCheckValue, new TimeSpan(1, 0, 0));

            RecaptchaPublicKey = new CachedValue<String>(LoadRecaptchaPublicKeyValue, new TimeSpan(1, 0, 0));

            RecaptchaPrivateKey = new CachedValue<String>(LoadRecaptchaPrivateKeyValue, new TimeSpan(1, 0, 0));

            TradeServiceMaxDataBaseProblemsTime = new CachedValue<TimeSpan>(LoadTradeServiceMaxDataBaseProblemsTimeValue, new TimeSpan(1, 0, 0));
        }

        /// <summary>
        /// Получение строки параметра по его имени
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Value FetchByName(String name)
        {
            // Always returns null for any name, including null, empty or unknown names. Callers
            // must check the result before using its fields.
            return default(Value);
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
        /// Returns 0. With this value, a check of days since registration against the period would
        /// be reached at once.
        /// </summary>
        private static int LoadPasswordChangePeriodInDaysValue() { return 0; }

        /// <summary>
        /// Максимальное количество неудачных попыток авторизации в системе для оператора.
        /// </summary>
        static CachedValue<Int32> FailedOperatorLogonAttemptMaxNumber; 

        /// <summary>
        /// Returns 0 and is cached for an hour. A change to the stored limit is seen only after the
        /// hour ends.
        /// </summary>
        private static int LoadFailedOperatorLogonAttemptMaxNumberValue() { return 0; }

        /// <summary>
        /// Временной интервал блокировки пользовательской учетной записи в случае достижения максимального 
        /// количества неудачных попыток авторизации.
        /// </summary>
        static CachedValue<TimeSpan> TemporaryDisablingTime;

        /// <summary>
        /// Returns TimeSpan.Zero, so a lock computed from this value would last no time at all.
        /// </summary>
        static TimeSpan LoadTemporaryDisablingTimeValue() { return default(TimeSpan); }

        /// <summary>
        /// Cколько попыток не авторизаций пользователя для отображения проверки captcha
        /// </summary>
        static CachedValue<Int32> FailedLogonAttemptNumberCaptchaCheck;

        /// <summary>
        /// Returns 0. If the count is compared with &gt;=, captcha would be shown on every logon.
        /// </summary>
        private static int LoadFailedLogonAttemptNumberCaptchaCheckValue() { return 0; }


        static CachedValue<String> RecaptchaPublicKey;

        /// <summary>
        /// Returns null, and the null is cached for an hour like any other value.
        /// </summary>
        private static String LoadRecaptchaPublicKeyValue() { return null; }

        static CachedValue<String> RecaptchaPrivateKey;

        /// <summary>
        /// Returns null. The private key is kept apart from the public key so each can be cached
        /// and read on its own.
        /// </summary>
        private static String LoadRecaptchaPrivateKeyValue() { return null; }

        public static List<String> ListSendWinnerForRegionRF
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { 
                
                // A new empty list is built on every read, so adding items to it changes nothing
                // stored.
                return new List<String>(); 
            }
        } 
       
        #region access control

        static CachedValue<String[]> AdministratorExtraAccessControlForms;

        /// <summary>
        /// Returns null, not an empty array, so callers must check for null before iterating.
        /// </summary>
        private static String[] LoadAdministratorExtraAccessControlFormsKeyValue() { return null; }

        static CachedValue<String[]> OperatorExtraAccessControlForms;

        /// <summary>
        /// Returns null, the same as the administrator forms, so the same null check applies.
        /// </summary>
        private static String[] LoadOperatorExtraAccessControlFormsKeyValue() { return null; }

        #endregion access control


        #region Функциональность по проверке работоспособности торгового сервиса.

        public static Value TradeServiceLastAccessToDataBaseDateTime 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { 
            
                // A new unsaved Value on each read. Reading this property does not record any
                // access time.
                return new Value();
            }
        }
        /// <summary>
        /// Дата и время последней торговой операции
        /// </summary>
        public static Value TradeServiceLastTradeDateTime 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { 
                
                return new Value();
            }
        }

        public static Value TradeServiceTradePausedFromUser 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { 
                
                return new Value(); 
            }
        }


        /// <summary>
        /// Returns TimeSpan.Zero. A down-time check against this value would treat any pause at all
        /// as exceeding it.
        /// </summary>
        static TimeSpan LoadTradeServiceMaxDownTimeValue() { return default(TimeSpan); }

        static CachedValue<TimeSpan> TradeServiceMaxDownTime;


        /// <summary>
        /// Returns TimeSpan.Zero, with the same effect for database problem time.
        /// </summary>
        static TimeSpan LoadTradeServiceMaxDataBaseProblemsTimeValue() { return default(TimeSpan); }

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
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                // Returns DateTime.MinValue, so any date is on or after this start date.
                return default(DateTime);
            }
        }

        #endregion // операция "ПодтвердитьПравоПривести"

        #region DepOsit
        static CachedValue<Int32> SupervisoryAuthorityUserId;

        /// <summary>
        /// Returns 0 and caches it for an hour. 0 is not a valid identity ID, so callers should
        /// treat it as "no user".
        /// </summary>
        private static Int32 LoadSupervisoryAuthorityUserIdValue() { return 0; }
        #endregion // DepOsit

        #endregion // Public static cached values propetties

    }
}
