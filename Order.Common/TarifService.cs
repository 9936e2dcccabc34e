/*
 * Declares TarifService as an empty class with no members or behaviour.
 */
using System.Web;

namespace Order.Common
{
    public class TarifService
    {
    }
}
