namespace Order.Common
{
    /// <summary>
    /// Имена хранимых процедур, их столбцов и возвращаемых таблиц.
    /// </summary>
    public static class StoredProcedure
    {
        /// <summary>
        /// Файлы хранилища.
        /// </summary>
        public static class File
        {
            /// <summary>
            /// Выборка файлов по списку GUID (параметр @guids: GUID через запятую).
            /// </summary>
            public const string SelectByGuids = "dbo.File_SelectByGuids";

            public static class Columns
            {
                public const string Guid = "Guid";
                public const string StoragePath = "StoragePath";
            }
        }

        /// <summary>
        /// Предложения процедур для графика (OfferGraphQuery): параметры - общие поля постраничной
        /// выборки и фильтры договоров (FieldNames); незаданный фильтр передаётся как NULL.
        /// </summary>
        public static class ReductionOffersForGraph
        {
            public const string Name = "dbo.ReductionOffersForGraph_Select";
        }

        /// <summary>
        /// Правила валидации документов ФНП.
        /// </summary>
        public static class FnpDscDocValidationRule
        {
            public static class Select
            {
                public const string Name = "dbo.FnpDscDocValidationRule_Select";

                /// <summary>
                /// Имена таблиц результата.
                /// </summary>
                public static class RetVal
                {
                    public const string AssignedRoleValidationRule = "AssignedRoleValidationRule";
                    public const string NotAssignedRoleValidationRules = "NotAssignedRoleValidationRules";
                    public const string FnpDocValidationRuleCount = "FnpDocValidationRuleCount";
                }
            }
        }
    }
}
