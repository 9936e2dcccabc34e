// Stand-in for the platform's Rts collections library: its thread-safe dictionary, which behaves
// as the framework's concurrent dictionary.
namespace Rts.Collections.Concurrent
{
    public class ConcurrentDictionary<TKey, TValue> : System.Collections.Concurrent.ConcurrentDictionary<TKey, TValue>
    {
    }
}
