// Stand-in for the platform's common services contracts (personal section): the universal user
// parameter that the custom parameter helper converts certificate parameters to.
using System;

namespace BaseTrade.Public.CommonServices.Contracts.Personal
{
    [Serializable]
    public class UniParam
    {
    }
}
