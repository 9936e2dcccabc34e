using System;
using System.Linq;

namespace Order.Common.Documents.Generating
{
    public partial class SecondProtocolDocumentGenerator
    {
        /// <summary>
        /// Краткое имя физического лица (ИП) из полного: "Иванов Иван Иванович" gives "Иванов И.И."; null when the
        /// full name is not given either.
        /// </summary>
        protected static string GetPhysShortName(IPUser ipUser)
        {
            var parts = (ipUser == null ? string.Empty : ipUser.FullName ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                return null;
            return parts.Length == 1 ? parts[0] : parts[0] + " " + string.Concat(parts.Skip(1).Select(part => part[0] + "."));
        }

        /// <summary>Полное имя физического лица (ИП) when the full name is not given: the short name, or null.</summary>
        protected static string GetPhysFullName(IPUser ipUser)
        {
            return ipUser == null ? null : ipUser.ShortName;
        }
    }
}
