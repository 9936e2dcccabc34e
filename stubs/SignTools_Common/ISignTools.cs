// Stands in for the signing library's common interface (SignTools_Common): a signing service that lists
// the certificates it can sign with and makes CAdES-BES signatures.
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace SignTools_Common
{
    public interface ISignTools
    {
        /// <summary>True when at least one certificate with a private key is at hand.</summary>
        bool CanSign { get; }

        /// <summary>The certificates with a private key that the service can sign with.</summary>
        List<X509Certificate2> GetCertificates();

        /// <summary>A CAdES-BES (CMS) signature of the data with the selected certificate; detached or with the data inside.</summary>
        byte[] CAdES_BES_Sign(byte[] data, bool detached);
    }
}
