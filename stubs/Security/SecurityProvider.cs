// Stand-in for the platform's security library (namespace Security): the provider of the
// platform's user accounts, kept in memory; the host registers the accounts it serves.
using System;
using System.Collections.Generic;

namespace Security
{
    /// <summary>A user account with the settings the unload commands read.</summary>
    [Serializable]
    public class SecurityUser
    {
        public SecurityUser()
        {
            CommonSettings = new SecurityUserSettings();
        }

        public int Id { get; set; }
        public string FullName { get; set; }

        /// <summary>Unload documents together with the documents they refer to.</summary>
        public bool Unload_WithReferenceDocuments { get; set; }

        public SecurityUserSettings CommonSettings { get; set; }
    }

    /// <summary>Settings common to all of a user's sessions.</summary>
    [Serializable]
    public class SecurityUserSettings
    {
        public bool Unload_WithReferenceDocuments { get; set; }
    }

    public class SecurityProvider
    {
        private readonly Dictionary<int, SecurityUser> _users = new Dictionary<int, SecurityUser>();

        private static readonly SecurityProvider _provider = new SecurityProvider();

        /// <summary>The provider of the running application.</summary>
        public static SecurityProvider Provider
        {
            get { return _provider; }
        }

        /// <summary>Adds or replaces the account with the user's Id.</summary>
        public void AddUser(SecurityUser user)
        {
            lock (_users)
                _users[user.Id] = user;
        }

        /// <summary>The account with this Id; an unknown Id throws.</summary>
        public SecurityUser GetUser(int id)
        {
            lock (_users)
            {
                SecurityUser user;
                if (!_users.TryGetValue(id, out user))
                    throw new KeyNotFoundException("Пользователь " + id + " не найден.");
                return user;
            }
        }
    }
}
