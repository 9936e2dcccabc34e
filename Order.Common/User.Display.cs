using System;
using System.Linq;

namespace Order.Common
{
    // How the protocols print a user: in full, and as a commission member (surname and initials).
    public partial class User
    {
        /// <summary>The user's full name as stored ("Иванов Иван Иванович").</summary>
        public string DisplayStringFull
        {
            get { return Name; }
        }

        /// <summary>Surname and initials: "Иванов Иван Иванович" gives "Иванов И.И."; a single word stays as it is.</summary>
        public string MemberShortName
        {
            get
            {
                var parts = (Name ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length <= 1)
                    return parts.FirstOrDefault() ?? string.Empty;
                return parts[0] + " " + string.Concat(parts.Skip(1).Select(part => part[0] + "."));
            }
        }
    }
}
