// Stands in for the platform's security client: CurrentUser, the account of the signed-in user
// (looked up in the security provider by the ID the host sets when the user signs in).
using System;
using Security;

namespace SecurityService.Client
{
    public static class CurrentUser
    {
        [ThreadStatic] private static int? _id;

        /// <summary>The ID of the signed-in user (null: nobody is signed in).</summary>
        public static int? Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>The signed-in user's account; throws when nobody is signed in.</summary>
        public static SecurityUser Get()
        {
            if (_id == null)
                throw new InvalidOperationException("Пользователь не вошёл в систему.");
            return SecurityProvider.Provider.GetUser(_id.Value);
        }
    }
}
