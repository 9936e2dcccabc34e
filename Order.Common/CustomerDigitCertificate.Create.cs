/*
 * Finds or builds the customer certificate record for an X509 certificate. The lookup key is the
 * given hash, or the certificate's Thumbprint when no hash is given, and a stored record with that
 * Thumbprint is returned instead of a new one.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace Order.Common
{
    public partial class CustomerDigitCertificate
    {
        /// <summary>
        /// The stored customer certificate with this hash (the thumbprint the container gives), else a
        /// new, unsaved record built from the certificate.
        /// </summary>
        public static CustomerDigitCertificate Create(X509Certificate2 certificate, string certificateHash)
        {
            if (certificate == null)
                throw new ArgumentNullException("certificate");
            // A null or empty hash falls back to Thumbprint, so both cases look up and store the
            // same Thumbprint attribute.
            var hash = string.IsNullOrEmpty(certificateHash) ? certificate.Thumbprint : certificateHash;
            var stored = LoadObject<CustomerDigitCertificate>("Thumbprint", hash);
            if (stored != null)
                return stored;
            var created = new CustomerDigitCertificate
            {
                IssuerName = certificate.Issuer,
                SerialNumber = certificate.SerialNumber,
                Thumbprint = hash,
                ExpirationDate = certificate.NotAfter,
                Issued = certificate.NotBefore,
                RawData = certificate.RawData,
                FIO = certificate.GetNameInfo(X509NameType.SimpleName, false),
            };
            // Nothing is saved here, so a second Create with the same hash before the caller saves
            // returns another new record.
            return created;
        }
    }
}
