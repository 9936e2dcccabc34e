// Stand-in for the CADiSSL crypto provider library: reading a certificate from its key container
// and its hash string, done with .NET's own X509Certificate2.
using System.Security.Cryptography.X509Certificates;

public static class CADiSSL
{
    /// <summary>The DER encoding of the certificate as its key container holds it.</summary>
    public static byte[] GetContainerCertificate(X509Certificate2 certificate)
    {
        return certificate.Export(X509ContentType.Cert);
    }

    /// <summary>The certificate's SHA-1 hash as upper-case hex.</summary>
    public static string GetCertHashString(X509Certificate2 certificate)
    {
        return certificate.GetCertHashString();
    }
}
