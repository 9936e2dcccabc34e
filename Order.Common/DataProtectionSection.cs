/*
 * Holds the algorithm names and key strings for encryption and signing, read as a configuration
 * section. Each key string is turned into bytes by AutoGenKeyConverter.StringToKey together with
 * its algorithm name, on the first call to the matching getter. The bytes are then cached per
 * section instance.
 */
using System.ComponentModel;
using System.Configuration;

namespace Order.Common
{
    /// <summary>
    /// This config section declares the encryption/decryption and
    /// signing/verification methods and keys
    /// </summary>
    public sealed class DataProtectionSection : ConfigurationSection
    {
        /// <summary>
        /// These stay null until the first Get call. Changing the key or algorithm property
        /// afterwards does not reset them, so the cached bytes still reflect the values seen at
        /// that first call.
        /// </summary>
        private byte[] _decryptionKeyBytes;
        private byte[] _validationKeyBytes;

        /// <summary>
        /// The converter trims whitespace from the value, and the validator then rejects an empty
        /// result. "AES" is used when the attribute is absent.
        /// </summary>
        [ConfigurationProperty("decryption", DefaultValue = "AES")]
        [StringValidator(MinLength = 1)]
        [TypeConverter(typeof(WhiteSpaceTrimStringConverter))]
        public string Decryption
        {
            get
            {
                return (string)base["decryption"];
            }
            set
            {
                base["decryption"] = value;
            }
        }

        /// <summary>
        /// IsRequired makes a missing attribute a configuration error. The one-character default
        /// lets the MinLength validator accept the property's initial value.
        /// </summary>
        [ConfigurationProperty("decryptionKey", DefaultValue = "-", IsRequired = true)]
        [StringValidator(MinLength = 1)]
        [TypeConverter(typeof(WhiteSpaceTrimStringConverter))]
        public string DecryptionKey
        {
            get
            {
                return (string)base["decryptionKey"];
            }
            set
            {
                base["decryptionKey"] = value;
            }
        }

        /// <summary>
        /// This falls back to "HMACSHA256" when the attribute is absent, under the same trim and
        /// non-empty rules.
        /// </summary>
        [ConfigurationProperty("validation", DefaultValue = "HMACSHA256")]
        [StringValidator(MinLength = 1)]
        [TypeConverter(typeof(WhiteSpaceTrimStringConverter))]
        public string Validation
        {
            get
            {
                return (string)base["validation"];
            }
            set
            {
                base["validation"] = value;
            }
        }

        [ConfigurationProperty("validationKey", DefaultValue = "-", IsRequired = true)]
        [StringValidator(MinLength = 1)]
        [TypeConverter(typeof(WhiteSpaceTrimStringConverter))]
        public string ValidationKey
        {
            get
            {
                return (string)base["validationKey"];
            }
            set
            {
                base["validationKey"] = value;
            }
        }

        public byte[] GetDecryptionKeyBytes()
        {
            if (_decryptionKeyBytes == null)
                SetDecryptionKeyBytes(DecryptionKey);
            return _decryptionKeyBytes;
        }

        public byte[] GetValidationKeyBytes()
        {
            if (_validationKeyBytes == null)
                SetValidationKeyBytes(ValidationKey);
            return _validationKeyBytes;
        }

        private void SetDecryptionKeyBytes(string key)
        {
            // The conversion reads the Decryption property at call time, so the algorithm name and
            // the key are taken together.
            _decryptionKeyBytes = AutoGenKeyConverter.StringToKey(Decryption, key);
        }

        private void SetValidationKeyBytes(string key)
        {
            // The signing key is paired with the Validation algorithm name in the same way.
            _validationKeyBytes = AutoGenKeyConverter.StringToKey(Validation, key);
        }
    }
}
