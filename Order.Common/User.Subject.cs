using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    public partial class User
    {
        /// <summary>The user as a security subject: the name and the roles it holds.</summary>
        public UserSubject Subject
        {
            get { return new UserSubject(this); }
        }
    }

    /// <summary>
    /// A user as a security subject.
    /// </summary>
    public sealed class UserSubject
    {
        private readonly User _user;

        internal UserSubject(User user)
        {
            _user = user;
        }

        public string Name
        {
            get { return _user.Name; }
        }

        /// <summary>The user's roles by ID: Roles[id] is the held role with that ID, or null.</summary>
        public SubjectRoles Roles
        {
            get { return new SubjectRoles(_user.Roles); }
        }

        public sealed class SubjectRoles
        {
            private readonly ChildList _roles;

            internal SubjectRoles(ChildList roles)
            {
                _roles = roles;
            }

            public BaseObject this[int roleId]
            {
                get
                {
                    return _roles == null ? null : _roles.OfType<UserRole>().Select(link => link.Role)
                        .FirstOrDefault(role => role != null && role.ID == roleId);
                }
            }
        }
    }
}
