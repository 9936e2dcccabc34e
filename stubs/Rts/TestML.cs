// Stands in for the informer's test markup type (Rts.Informer.Common.TestML), named in a using alias only; nothing
// of it is called yet.
namespace Rts.Informer.Common
{
	public class TestML { }
}
