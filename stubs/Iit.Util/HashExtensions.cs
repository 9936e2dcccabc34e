// Stands in for the crypto utility library's byte array helpers (the hash of signed data).
using System.Security.Cryptography;

namespace Iit.Util
{
    public static class HashExtensions
    {
        /// <summary>The MD5 hash of the bytes.</summary>
        public static byte[] CalculateMD5Hash(this byte[] data)
        {
            using (var md5 = MD5.Create())
                return md5.ComputeHash(data);
        }
    }
}
