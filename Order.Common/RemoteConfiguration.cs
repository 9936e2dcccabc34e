using Security;
using Security.Objects;

namespace Order.Common
{
    /// <summary>
    /// Параметры конфигурации, хранящиеся в core_vars
    /// </summary>
    public class RemoteConfiguration
    {
        /// <summary>
        /// Количество паролей для проверки при смене пароля.
        /// </summary>
        public static int PasswordCheckNumber
        {
            get
            {
                // Always 0 here, so any caller reading this gets zero whatever core_vars holds.
                return 0;
            }
        }

        /// <summary>
        /// Количество дней, спустя которое пароль должен меняться, иначе ограничивается доступ в систему.
        /// </summary>
        public static int PasswordChangePeriodInDays
        {
            get
            {
                // Always 0 here. Callers that compare password age with this value see a zero-day
                // period.
                return 0;
            }
        }

        /// <summary>
        /// Доступные формы для пользователей с ролью "Администратор"
        /// </summary>
        public static string[] AdministratorExtraAccessControlForms
        {
            get
            {
                // Returns null rather than an empty array, so callers must check for null before
                // enumerating.
                return null;
            }
        }
        /// <summary>
        /// Доступные формы для пользователей с ролью "Оператор"
        /// </summary>
        public static string[] OperatorExtraAccessControlForms
        {
            get
            {
                // Returns null rather than an empty array, the same as for administrators.
                return null;
            }
        }
        /// <summary>
        /// Пользователь проверяющий жалоб
        /// </summary>
        public static User SupervisoryAuthorityUser {
            // Null when no user is set (or none of that ID is stored).
            get { return SupervisoryAuthorityUserId == 0 ? null : ORM.Engine.BaseObject.LoadObject<User>(SupervisoryAuthorityUserId); }
        }
        /// <summary>
        /// Ид Пользователя проверяющего жалоб
        /// </summary>
        public static int SupervisoryAuthorityUserId
        {
            // The parameter's integer value; 0 when it is not set.
            get
            {
                Value value = Value.FetchByName(Value.ParameterName.SupervisoryAuthorityUserId);
                return value == null ? 0 : value.IntValue.GetValueOrDefault();
            }
        }

        public static bool FcsProtocolDeviationExportEnabled
        {
            get
            {                
                // Always true, so code that checks this flag always takes the enabled path.
                return true;
            }
        }
    }
}
