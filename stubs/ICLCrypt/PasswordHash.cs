// Stands in for the crypto library's salted password hash (ICLCrypt): PBKDF2 over SHA-1 with .NET's own
// Rfc2898DeriveBytes. A hash reads "iterations:salt:hash", salt and hash in Base64.
using System;
using System.Security.Cryptography;

namespace ICLCrypt
{
    public interface ICLPasswordHash
    {
        bool ValidatePassword(string password, string hash);
    }

    public class PasswordHash : ICLPasswordHash
    {
        /// <summary>True when the password gives the stored hash with the stored salt and iterations; a malformed hash throws FormatException.</summary>
        public bool ValidatePassword(string password, string hash)
        {
            var parts = (hash ?? throw new ArgumentNullException(nameof(hash))).Split(':');
            if (parts.Length != 3) throw new FormatException("A password hash reads iterations:salt:hash");
            var expected = Convert.FromBase64String(parts[2]);
            using (var kdf = new Rfc2898DeriveBytes(password ?? "", Convert.FromBase64String(parts[1]), int.Parse(parts[0])))
            {
                var actual = kdf.GetBytes(expected.Length);
                var diff = 0;
                for (var i = 0; i < expected.Length; i++) diff |= actual[i] ^ expected[i];
                return diff == 0;
            }
        }
    }
}
