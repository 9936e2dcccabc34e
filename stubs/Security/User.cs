// Stand-in for the platform's security library (namespace Security.Common): the identity a
// service call is made under.
using System;

namespace Security.Common
{
    [Serializable]
    public class User
    {
        public User(Guid id, string login, string name)
        {
            Id = id;
            Login = login;
            Name = name;
        }

        public Guid Id { get; private set; }
        public string Login { get; private set; }
        public string Name { get; private set; }
    }
}
