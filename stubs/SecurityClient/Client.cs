// Stands in for the platform's security client library (SecurityClient): the names of the HTTP headers that
// carry a certificate logon (the certificate's ID, the logon type and the signed token).
namespace SecurityClient.BaseSecurityClient
{
    public class Client
    {
        public const string AUTH_CERT_HEADER = "X-Auth-Certificate";
        public const string AUTH_TYPE_HEADER = "X-Auth-Type";
        public const string AUTH_TOKEN_HEADER = "X-Auth-Token";
    }
}
