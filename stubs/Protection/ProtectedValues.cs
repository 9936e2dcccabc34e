// Stands in for the platform's protection library (Protection): ProtectedValues is the lookup of the build's
// hidden strings by number, Apartment the compartment a protected lookup runs in. The stand-in holds no text and
// decodes nothing: every number reads as null.
namespace Protection
{
    public static class ProtectedValues
    {
        public static string Get(int number) => null;
    }

    public class Apartment
    {
    }
}
