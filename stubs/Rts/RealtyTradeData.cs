// Stands in for the realty trade data library's procedure record, which the procedure entity names
// through a using alias.
namespace Rts.RealtyTradeData
{
    public class Reduction
    {
    }
}
