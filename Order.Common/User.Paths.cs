using ORM.Engine;

namespace Order.Common
{
    public partial class User
    {
        /// <summary>The attribute paths of the user entity.</summary>
        private static class BaseObject_Type
        {
            public static Path Attribute(string name)
            {
                return new Path(typeof(User), name);
            }
        }
    }
}
