namespace Order.Common
{
    using System;
    using ORM.Engine;

    public partial class Value
    {
        public static partial class ParameterName
        {
            public const String EnableJointDisplayProcedureForParticipant = "EnableJointDisplayProcedureForParticipant";
            public const String EnableJointDisplayContractForParticipant = "EnableJointDisplayContractForParticipant";
            public const String EnableJointDisplayProcedureForCustomer = "EnableJointDisplayProcedureForCustomer";
            public const String EnableJointDisplayContractForCustomer = "EnableJointDisplayContractForCustomer";
            public const String EnableJointDisplayProcedureForCustomerRegNum = "EnableJointDisplayProcedureForCustomerRegNum";
            public const String EnableJointDisplayContractForCustomerRegNum = "EnableJointDisplayContractForCustomerRegNum";
            public const String EnableJointDisplayForLotParticipant = "EnableJointDisplayForLotParticipant";
            public const String EnableJointDisplayClarificationForParticipant = "EnableJointDisplayClarificationForParticipant";
            public const String EnableJointDisplayClarificationForCustomer = "EnableJointDisplayClarificationForCustomer";
        }

        /// <summary>
        /// Сохранённая строка параметра с этим именем; null, если её нет.
        /// </summary>
        private static Value FindByName(String name)
        {
            return LoadObject<Value>("Name", name);
        }

        /// <summary>
        /// Логическое значение параметра; false, если параметра нет.
        /// </summary>
        private static Boolean GetBitValue(String name)
        {
            Value value = FindByName(name);
            return value != null && value.BitValue;
        }

        /// <summary>
        /// Строковое значение параметра; пустая строка, если параметра нет или значение не задано.
        /// </summary>
        private static String GetStringValue(String name)
        {
            Value value = FindByName(name);
            return value == null || value.StringValue == null ? String.Empty : value.StringValue;
        }
    }
}
