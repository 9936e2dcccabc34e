// Stands in for the procurement documents module: ИСПД_документ, a stored document of the personal data
// system, and its removal when the action that backed it up is deleted.
using ORM.Engine;

namespace Zakupki.Common
{
    public class ИСПД_документ : BaseObject
    {
        public int ID { get; set; }

        /// <summary>Deletes the document with the ID from the store (nothing when there is none).</summary>
        public static void Zakupki_DeleteByAction(OwningEngine engine, int id)
        {
            engine.DeleteObjectByID(typeof(ИСПД_документ), id);
        }
    }
}
