// Stand-in for the platform's security library (namespace Security.Service): the context a
// service operation runs in, naming the user it runs for.
using System;

namespace Security.Service
{
    [Serializable]
    public class SecurityContext
    {
        public SecurityContext(Security.Common.User user)
        {
            User = user;
        }

        public Security.Common.User User { get; private set; }
    }
}
