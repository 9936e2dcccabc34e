// Stands in for the order service's dependency container (AlroLin.Order.DI): binding is recorded, nothing is resolved through it.
namespace AlroLin.Order.DI
{
    public static class DIContainer
    {
        /// <summary>Whether the bindings have been made.</summary>
        public static bool IsBound { get; private set; }

        public static void BindAll()
        {
            IsBound = true;
        }
    }
}
