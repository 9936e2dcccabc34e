// Stands in for the realty trade reduction type (Rts.RealtyTradeData.Reduction), named in a using alias only;
// nothing of it is called yet.
namespace Rts.RealtyTradeData
{
	public class Reduction { }
}
