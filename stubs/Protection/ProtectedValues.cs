// Stands in for the platform's protection library (Protection): ProtectedValues hands out the protected
// values by number, Apartment is the compartment a protected lookup runs in. The values are not kept in code:
// they come from the application's configuration (appSettings "ProtectedValue.<number>"); an unknown number
// reads as null.
using System.Configuration;

namespace Protection
{
    public static class ProtectedValues
    {
        public static string Get(int number) => ConfigurationManager.AppSettings["ProtectedValue." + number];
    }

    public class Apartment
    {
    }
}
