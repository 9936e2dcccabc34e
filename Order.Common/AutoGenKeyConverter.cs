using System;
using System.Configuration;
using System.Security.Cryptography;

namespace Order.Common
{
    /// <summary>
    /// Turns the key text of the data protection section into key bytes: hexadecimal digits, or
    /// "AutoGenerate" for a random key of the named algorithm's default size.
    /// </summary>
    public static class AutoGenKeyConverter
    {
        private const string AutoGenerate = "AutoGenerate";

        public static byte[] StringToKey(string algorithmName, string key)
        {
            if (key.StartsWith(AutoGenerate, StringComparison.OrdinalIgnoreCase))
            {
                // A fresh algorithm instance already holds a random key of its default size.
                object algorithm = CryptoConfig.CreateFromName(algorithmName);
                if (algorithm is SymmetricAlgorithm symmetric)
                    using (symmetric)
                        return symmetric.Key;
                if (algorithm is KeyedHashAlgorithm keyedHash)
                    using (keyedHash)
                        return keyedHash.Key;
                throw new ConfigurationErrorsException("Unknown algorithm: " + algorithmName);
            }

            if (key.Length % 2 != 0)
                throw new FormatException("The key must have an even number of hexadecimal digits.");

            byte[] bytes = new byte[key.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(key.Substring(i * 2, 2), 16);
            return bytes;
        }
    }
}
