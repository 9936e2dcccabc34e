// Stands in for the CSP proxy's CMS signing service (CSP_Proxy.CMS_SignTools): the same work as the crypto
// library's service, over the machine's personal store.
using System.Security.Cryptography.X509Certificates;

namespace CSP_Proxy
{
    public class CMS_SignTools : ICLCrypt.Interop.ICL_SignTools
    {
        public CMS_SignTools() : base(StoreLocation.LocalMachine) { }
    }
}
