namespace Order.Common
{
    public partial class User
    {
        /// <summary>Имя (attribute FirstName).</summary>
        public string FirstName { get { return GetValue<string>("FirstName"); } set { SetValue("FirstName", value); } }

        /// <summary>Отчество: the same attribute as SecondName.</summary>
        public string MiddleName { get { return SecondName; } set { SecondName = value; } }

        /// <summary>Фамилия (attribute SurName).</summary>
        public string LastName { get { return GetValue<string>("SurName"); } set { SetValue("SurName", value); } }
    }
}
