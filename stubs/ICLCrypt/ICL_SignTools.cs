// Stands in for the crypto library's signing service (ICLCrypt.Interop.ICL_SignTools): the certificates with a
// private key in the current user's personal store, signatures made with .NET's SignedCms (RSA).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using SignTools_Common;

namespace ICLCrypt.Interop
{
    public class ICL_SignTools : ISignTools
    {
        private readonly StoreLocation _location;

        public ICL_SignTools() : this(StoreLocation.CurrentUser) { }

        protected ICL_SignTools(StoreLocation location) { _location = location; }

        public bool CanSign => GetCertificates().Count > 0;

        public List<X509Certificate2> GetCertificates()
        {
            var store = new X509Store(StoreName.My, _location);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                return store.Certificates.Cast<X509Certificate2>().Where(c => c.HasPrivateKey).ToList();
            }
            catch (CryptographicException)
            {
                return new List<X509Certificate2>();
            }
            finally
            {
                store.Close();
            }
        }

        public byte[] CAdES_BES_Sign(byte[] data, bool detached)
        {
            var certificate = GetCertificates().FirstOrDefault();
            if (certificate == null)
                throw new InvalidOperationException("No certificate with a private key to sign with");
            var cms = new SignedCms(new ContentInfo(data ?? new byte[0]), detached);
            cms.ComputeSignature(new CmsSigner(certificate));
            return cms.Encode();
        }
    }
}
