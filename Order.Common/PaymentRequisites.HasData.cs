using ORM.Engine;

namespace Order.Common
{
    public partial class PaymentRequisites
    {
        /// <summary>The attribute holds a value (it was loaded or set, and is not empty).</summary>
        protected bool HasData(object attribute)
        {
            var name = attribute is Path ? ((Path)attribute).Name : attribute == null ? null : attribute.ToString();
            return name != null && GetValue(name) != null;
        }
    }
}
