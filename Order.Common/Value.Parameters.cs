namespace Order.Common
{
    using System;
    using ORM.Engine;

    public partial class Value
    {
        public static partial class ParameterName
        {
            /// <summary>
            /// Each value repeats the constant's identifier. Lookups use the string, not the
            /// identifier, so a rename must keep the string unchanged.
            /// </summary>
            public const String EnableJointDisplayProcedureForParticipant = "EnableJointDisplayProcedureForParticipant";
            public const String EnableJointDisplayContractForParticipant = "EnableJointDisplayContractForParticipant";
            public const String EnableJointDisplayProcedureForCustomer = "EnableJointDisplayProcedureForCustomer";
            public const String EnableJointDisplayContractForCustomer = "EnableJointDisplayContractForCustomer";
            public const String EnableJointDisplayProcedureForCustomerRegNum = "EnableJointDisplayProcedureForCustomerRegNum";
            public const String EnableJointDisplayContractForCustomerRegNum = "EnableJointDisplayContractForCustomerRegNum";
            public const String EnableJointDisplayForLotParticipant = "EnableJointDisplayForLotParticipant";
            public const String EnableJointDisplayClarificationForParticipant = "EnableJointDisplayClarificationForParticipant";
            public const String EnableJointDisplayClarificationForCustomer = "EnableJointDisplayClarificationForCustomer";
            // # chosen: имена строк остальных параметров совпадают с именами свойств и загрузчиков
            public const String NDS = "NDS";
            public const String Стоимость_оплаты_услуг = "Стоимость_оплаты_услуг";
            public const String Стоимость_снятия_денег_белорусов_в_процентах = "Стоимость_снятия_денег_белорусов_в_процентах";
            public const String ResendParticipantToSkrinOnRequisiteChanged = "ResendParticipantToSkrinOnRequisiteChanged";
            public const String TariffRefundMin_bel = "TariffRefundMin_bel";
            public const String TariffRefundMax_bel = "TariffRefundMax_bel";
            public const String SkrinEnterCustomerIdForUsingInArmOperation = "SkrinEnterCustomerIdForUsingInArmOperation";
            public const String IsShowAutoTorg = "IsShowAutoTorg";
            public const String ListSendWinnerForRegionRF = "ListSendWinnerForRegionRF";
            public const String TradeServiceLastAccessToDataBaseDateTime = "TradeServiceLastAccessToDataBaseDateTime";
            public const String TradeServiceLastTradeDateTime = "TradeServiceLastTradeDateTime";
            public const String TradeServiceTradePausedFromUser = "TradeServiceTradePausedFromUser";
            public const String TradeServiceMaxDownTime = "TradeServiceMaxDownTime";
            public const String TradeServiceMaxDataBaseProblemsTime = "TradeServiceMaxDataBaseProblemsTime";
            public const String ProtocolChangeByCustomerStartDate = "ProtocolChangeByCustomerStartDate";
            public const String PasswordChangePeriodInDays = "PasswordChangePeriodInDays";
            public const String FailedOperatorLogonAttemptMaxNumber = "FailedOperatorLogonAttemptMaxNumber";
            public const String TemporaryDisablingTime = "TemporaryDisablingTime";
            public const String FailedLogonAttemptNumberCaptchaCheck = "FailedLogonAttemptNumberCaptchaCheck";
            public const String RecaptchaPublicKey = "RecaptchaPublicKey";
            public const String RecaptchaPrivateKey = "RecaptchaPrivateKey";
            public const String AdministratorExtraAccessControlForms = "AdministratorExtraAccessControlForms";
            public const String OperatorExtraAccessControlForms = "OperatorExtraAccessControlForms";
            public const String SupervisoryAuthorityUserId = "SupervisoryAuthorityUserId";
        }

        /// <summary>
        /// Логическое значение параметра; false, если параметра нет.
        /// </summary>
        private static Boolean GetBitValue(String name)
        {
            Value value = FetchByName(name);
            // A missing parameter reads as false, so an absent flag cannot be told apart from one
            // that is set off.
            return value != null && value.BitValue;
        }

        /// <summary>
        /// Строковое значение параметра; пустая строка, если параметра нет или значение не задано.
        /// </summary>
        private static String GetStringValue(String name)
        {
            Value value = FetchByName(name);
            // This never returns null. A missing parameter and a null value both give an empty
            // string, so callers can use the result without a null check.
            return value == null || value.StringValue == null ? String.Empty : value.StringValue;
        }

        /// <summary>
        /// Целое значение параметра; 0, если параметра нет или значение не задано.
        /// </summary>
        private static Int32 GetIntValue(String name)
        {
            Value value = FetchByName(name);
            // IntValue is nullable. An unset value gives 0, the same as a missing parameter, so a
            // result of 0 may also mean the parameter is absent.
            return value == null ? 0 : value.IntValue.GetValueOrDefault();
        }

        /// <summary>
        /// Интервал из строкового значения параметра ("01:00:00"); нулевой, если параметра нет.
        /// </summary>
        private static TimeSpan GetTimeSpanValue(String name)
        {
            String value = GetStringValue(name);
            // Only an empty value gives zero. Any other text goes to TimeSpan.Parse, which throws
            // on a bad format. A bare number counts as days: "2" gives two days, while "00:30:00"
            // gives thirty minutes.
            return value.Length == 0 ? TimeSpan.Zero : TimeSpan.Parse(value);
        }
    }
}
