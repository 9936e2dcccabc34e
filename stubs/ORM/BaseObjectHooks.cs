// Stands in for the platform's ORM: the life-cycle hooks of BaseObject that entities override.
namespace ORM.Engine
{
    public partial class BaseObject
    {
        /// <summary>Runs at the end of construction; the base does nothing.</summary>
        protected virtual void Initialize() { }

        /// <summary>Runs before the object leaves the store; the base does nothing.</summary>
        protected virtual void BeforeDelete() { }
    }
}
