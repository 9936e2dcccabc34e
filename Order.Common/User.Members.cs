using ORM.Engine;

namespace Order.Common
{
    // User data read by complaints, contracts, messages and the session: stored attributes of the user.
    public partial class User
    {
        /// <summary>Путь к имени пользователя.</summary>
        public static PropertyPath AtUserFirstName => new PropertyPath("FirstName");

        /// <summary>Путь к отчеству пользователя.</summary>
        public static PropertyPath AtUserMiddleName => new PropertyPath("MiddleName");

        /// <summary>Путь к фамилии пользователя.</summary>
        public static PropertyPath AtUserSurName => new PropertyPath("SurName");

        /// <summary>Отчество.</summary>
        public string SecondName { get { return GetValue<string>("SecondName"); } set { SetValue("SecondName", value); } }

        public string Login { get { return GetValue<string>("Login"); } set { SetValue("Login", value); } }

        public bool IsEmailChecked { get { return GetValue<bool>("IsEmailChecked"); } set { SetValue("IsEmailChecked", value); } }

        public bool IsEmailFaulted => EMailFaulted;

        /// <summary>The participant the user acts for (null for operators and customers' users).</summary>
        public Participant Participant { get { return GetValue<Participant>("Participant"); } set { SetValue("Participant", value); } }

        /// <summary>The ID of the customer's certificate the user signs with (null when none is set).</summary>
        public int? ZakazchikDigitCertificateId { get { return GetValue<int?>("ZakazchikDigitCertificateId"); } set { SetValue("ZakazchikDigitCertificateId", value); } }

        /// <summary>The user's resource ID in the security service (null when the user has none).</summary>
        public string RecourceId { get { return GetValue<string>("RecourceId"); } set { SetValue("RecourceId", value); } }

        public string GetRecourceId()
        {
            return RecourceId;
        }

        /// <summary>
        /// Права пользователя на карточки жалоб (SA_Право_*): по три бита на вид карточки в порядке
        /// ComplaintCardType.Id* (чтение, запись, подпись).
        /// </summary>
        public int SA { get { return GetValue<int>("SA"); } set { SetValue("SA", value); } }

        /// <summary>Второй набор прав на карточки жалоб (SA2_Право_*), того же вида.</summary>
        public int SA2 { get { return GetValue<int>("SA2"); } set { SetValue("SA2", value); } }

        /// <summary>Номер вида карточки в наборе прав; -1 для видов вне набора.</summary>
        private static int SA_Индекс_вида_карточки(int type)
        {
            return type >= ComplaintCardType.IdЖалоба_оператора && type <= ComplaintCardType.IdРешение_о_блокировке_аукциона
                ? type - ComplaintCardType.IdЖалоба_оператора
                : -1;
        }

        /// <summary>Право (0 чтение, 1 запись, 2 подпись) на вид карточки с этим номером в наборе прав.</summary>
        private static bool SA_Право(int rights, int index, int right)
        {
            return index >= 0 && (rights & (1 << (index * 3 + right))) != 0;
        }

        /// <summary>The user of the current session.</summary>
        public static User GetCurrent()
        {
            return GlobalProcessor.CurrentUser;
        }
    }
}
